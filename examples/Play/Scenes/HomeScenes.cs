// Builders of the home, farm and carpentry story: OutHome, HomeHall, ObnezoRoom, Plumber, OutCarpentryCinematic,
// OutCarpentry, Carpentry and the home store and tools board hidden objects.
using UnityEngine;
using UnityStandardAssets.ImageEffects;

namespace Play
{
    /// <summary>
    /// Register gives Engine one builder per scene name; method groups and lambdas are passed, not
    /// run, so nothing is built until a builder is called.
    /// </summary>
    public static class HomeScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("OutHome", OutHome);
            Engine.RegisterScene("HomeHall", HomeHall);
            Engine.RegisterScene("ObnezoRoom", ObnezoRoom);
            Engine.RegisterScene("Plumber", Plumber);
            Engine.RegisterScene("OutCarpentryCinematic", OutCarpentryCinematic);
            Engine.RegisterScene("OutCarpentry", OutCarpentry);
            Engine.RegisterScene("Carpentry", Carpentry);
            // Both hidden-object scenes use SchoolScenes.HiddenObjects, so each entry is a lambda
            // that fixes its level and three item names, which are passed only when the builder
            // runs.
            Engine.RegisterScene("MiniGameHomeStoreHiddenObject", () => SchoolScenes.HiddenObjects(HiddenObjectGameManagerScript.WhatIsLevel.homeStore, "seeds", "shovel", "pot"));
            Engine.RegisterScene("MiniGameToolsBoardHiddenObject", () => SchoolScenes.HiddenObjects(HiddenObjectGameManagerScript.WhatIsLevel.toolsBoard, "hammer", "saw", "plane"));
        }

        static void OutHome()
        {
            // Story.Scene must run before any Story.Target. It places Obnezo at x -2 between walls
            // at -9 and 9. It also keeps his Animator in a static field, which each Target copies
            // into an obnezoAnimator or obnezoAnimatorComponent field. The true is Kit.Common's
            // blur flag.
            Story.Scene(-2, true);
            SchoolScenes.SchoolCamera();
            // The main camera's one BlurOptimized goes to both the classmates button and its
            // election script.
            BlurOptimized blur = Camera.main.GetComponent<BlurOptimized>();
            // Ten targets run from x -8 to 5.5, each 1.5 from the last and all inside the walls.
            // Each target gets its own holder, trigger and button, named after its script type.
            Story.Target<OutHomeHomeHallButtonScript>(-8);
            Story.Target<OutHomeGoToSchoolButtonScript>(-6.5f);
            Story.Target<OutHomeHoumeStoreButtonScript>(-5);
            Kit.Fill(Story.Target<OutHomeFatherButtonScript>(-3.5f));
            Kit.Fill(Story.Target<OutHomeKhakButtonScript>(-2));
            Kit.Fill(Story.Target<OutHomeKoodButtonScript>(-0.5f));
            Story.Target<OutHomeMiniGamePlumberButtonScript>(1);
            Story.Target<OutHomeMiniGameEggCollectButtonScript>(2.5f);

            OutHomeHamkelasiHaButtonScript classmates = Story.Target<OutHomeHamkelasiHaButtonScript>(4);
            classmates.blurOptimizedEffect = blur;
            classmates.electionScript = Kit.Script<ElectionScript>("ElectionScript");
            classmates.electionScript.blurOptimizedEffect = blur;
            Kit.Fill(classmates.electionScript);
            // The election script is filled and linked before it is deactivated, so it starts
            // hidden but is already referenced by the classmates button.
            classmates.electionScript.gameObject.SetActive(false);
            Kit.Fill(classmates);

            Story.Target<OutHomeToOutCarpentryButtonScript>(5.5f);
            // The walking classmate is a bare object on the floor at x -6, not a Target. It has no
            // trigger or button and gets no Obnezo Animator, so its Animator and sound are added
            // by hand.
            GameObject walker = Kit.Obj("OutHomeHamkelasiScript", null, -6, Story.FloorY);
            OutHomeHamkelasiScript walking = walker.AddComponent<OutHomeHamkelasiScript>();
            walking.animatorComponent = walker.AddComponent<Animator>();
            Kit.Audio(walker, "hamkelasiComes");
            Kit.Fill(Kit.Script<NormalOrSunsetBackgroundScript>("NormalOrSunsetBackgroundScript"));
        }

        static void HomeHall()
        {
            Story.Scene(-6);
            Kit.Fill(Story.Target<HomeHallMotherButtonScript>(0));
            HomeHallBasketButtonScript basket = Story.Target<HomeHallBasketButtonScript>(2);
            // Story.Target makes the trigger's parent the holder at the target's floor position.
            // The basket sprite is therefore a sibling of the trigger, not part of the button, and
            // the chador below is placed the same way.
            basket.spriteRenderer = Kit.Obj("basket", basket.triggerCollider2D.transform.parent).AddComponent<SpriteRenderer>();
            HomeHallCahdorButtonScript chador = Story.Target<HomeHallCahdorButtonScript>(4);
            chador.spriteRenderer = Kit.Obj("chador", chador.triggerCollider2D.transform.parent).AddComponent<SpriteRenderer>();
            Story.Target<HomeHallMotherButton2Script>(-2);
            Story.Target<HomeHallObnezoRoomScript>(6.5f);
            Story.Target<HomeHallOutHomeButtonScript>(-8);
        }

        static void ObnezoRoom()
        {
            Story.Scene(0);
            Kit.Fill(Story.Target<ObnezoRoomMiniGamePlantingButtonScript>(4));
            Story.Target<ObnezoRoomHomeHallButtonScript>(-6);
        }

        static void Plumber()
        {
            // There is no Story.Scene here, so the scene has no walls and no Obnezo. The single
            // button comes from Kit.Button rather than Story.Target.
            Kit.Common();
            Kit.Button("PlumberMiniGamePlumberButtonScript", null).gameObject.AddComponent<PlumberMiniGamePlumberButtonScript>();
        }

        static void OutCarpentryCinematic()
        {
            Kit.Common();
            // This scene also has no Story.Scene. The two characters are bare objects on the floor
            // at x -8 and -6, each with an Animator set on its script, and no walls or colliders
            // are added.
            GameObject obnezo = Kit.Obj("OutCarpentryCinematicObnezoScript", null, -8, Story.FloorY);
            obnezo.AddComponent<OutCarpentryCinematicObnezoScript>().obnezoAnimator = obnezo.AddComponent<Animator>();
            GameObject classmate = Kit.Obj("OutCarpentryCinematicHamkelasiScript", null, -6, Story.FloorY);
            classmate.AddComponent<OutCarpentryCinematicHamkelasiScript>().hamkelasiAnimator = classmate.AddComponent<Animator>();
        }

        static void OutCarpentry()
        {
            Story.Scene(-6);
            Story.Target<OutCarpentryCarpentryButtonScript>(5);
            Story.Target<OutCarpentryOutHomeButtonScript>(-8);
            GameObject classmate = Kit.Script<OutCarpentryHamkelasiScript>("OutCarpentryHamkelasiScript").gameObject;
            classmate.AddComponent<SkinnedMeshRenderer>();
            MeshRendererAndSkinnedMeshRendererSortingScript sorting = classmate.AddComponent<MeshRendererAndSkinnedMeshRendererSortingScript>();
            sorting.sortingLayer = "Characters";
            sorting.sortingOrder = 5;
        }

        static void Carpentry()
        {
            Story.Scene(-6);
            Kit.Fill(Story.Target<CarpentryHamkelasiButtonScript>(-4));
            Story.Target<CarpentryMiniGameToolsBoardButtonScript>(-2);
            Story.Target<CarpentryMiniGameCaroetryButtonScript>(0);
            Story.Target<CarpentryMiniGameCutTimberButtonScript>(2);
            Kit.Fill(Story.Target<CarpentryCarpenterButtonScript>(4));
            // These are two separate types. CarpentryOutCarpentryButtonScript1 is a floor Target
            // at -8, while CarpentryOutCarpentryButtonScript is made through Kit.Script with no
            // trigger.
            Story.Target<CarpentryOutCarpentryButtonScript1>(-8);
            Kit.Script<CarpentryOutCarpentryButtonScript>("CarpentryOutCarpentryButtonScript");
        }
    }
}
