// Builders of the school story: NamazKhane, SchoolHall, ClassRoom, ClassRoomCinematic, MiniGameClassRoom,
// School and MiniGameSchoolStoreHiddenObject.
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// Each builder lays out one school scene; the story scenes start with Story.Scene and add
    /// targets whose x values here all lie between its walls at -9 and 9.
    /// </summary>
    public static class SchoolScenes
    {
        public static void Register()
        {
            Engine.RegisterScene("NamazKhane", NamazKhane);
            Engine.RegisterScene("SchoolHall", SchoolHall);
            Engine.RegisterScene("ClassRoomCinematic", ClassRoomCinematic);
            Engine.RegisterScene("MiniGameClassRoom", MiniGameClassRoom);
            Engine.RegisterScene("ClassRoom", ClassRoom);
            Engine.RegisterScene("School", School);
            // The store game is HiddenObjects with the schoolStore level and four item names,
            // giving four items to find.
            Engine.RegisterScene("MiniGameSchoolStoreHiddenObject", () => HiddenObjects(HiddenObjectGameManagerScript.WhatIsLevel.schoolStore, "notebook", "pencil", "eraser", "ruler"));
        }

        static void NamazKhane()
        {
            // Story.Scene must run before any Story.Target, since it stores this scene's Obnezo
            // Animator, which Target copies into a target's obnezoAnimator or
            // obnezoAnimatorComponent field when present.
            Story.Scene(0);
            Kit.Fill(Story.Target<PrayerRoomTeacherButtonScript>(4));
            Kit.Fill(Story.Target<NamanzKhaneSchoolHallScript>(-6));
        }

        static void SchoolHall()
        {
            Story.Scene(0);
            // These two targets, at x 4 and -6, are not passed to Kit.Fill, unlike those in
            // NamazKhane.
            Story.Target<SchoolHallClassButtonScript>(4);
            Story.Target<SchoolHallSchoolButtonScript>(-6);
            // SchoolHall also builds a ClassRoomCinematicTeacherScript, as ClassRoomCinematic
            // does.
            Kit.Fill(Kit.Script<ClassRoomCinematicTeacherScript>("ClassRoomCinematicTeacherScript"));
        }

        static void ClassRoomCinematic()
        {
            Story.Scene(0);
            Kit.Fill(Kit.Script<ClassRoomCinematicTeacherScript>("ClassRoomCinematicTeacherScript"));
        }

        static void MiniGameClassRoom()
        {
            Kit.Common();
            MiniGameClassRoomManagerScript manager = Kit.Script<MiniGameClassRoomManagerScript>("MiniGameClassRoomManagerScript");
            manager.sortWantItems = new MiniGameClassRoomSortWantItemScript[4];
            for (int i = 0; i < manager.sortWantItems.Length; i++)
            {
                // The four items sit 3 apart, at x -4.5, -1.5, 1.5 and 4.5, each with its sorted
                // renderer 3 units above.
                GameObject item = Kit.SpriteBox("sortWantItem" + i, null, -4.5f + 3 * i, 0);
                Kit.Audio(item, "pick");
                manager.sortWantItems[i] = item.AddComponent<MiniGameClassRoomSortWantItemScript>();
                SpriteRenderer sorted = Kit.Obj("sorted" + i, null, -4.5f + 3 * i, 3).AddComponent<SpriteRenderer>();
                // Alpha 0 makes each sorted sprite invisible at the start.
                sorted.color = new Color(1, 1, 1, 0);
                manager.sortWantItems[i].sortedSpriteRenderer = sorted;
            }
            Kit.Fill(manager);
        }

        static void ClassRoom()
        {
            // Blur true goes to Kit.Common before ElectionScript reads BlurOptimized from
            // Camera.main, which gives null if the camera lacks that component.
            Story.Scene(0, true);
            Kit.Script<ClassRoomStartElectionManagerScript>("ClassRoomStartElectionManagerScript");

            GameObject canvas = Kit.Obj("bagsUICanvasGameObject");
            ClassRoomBagsUIScript bags = canvas.AddComponent<ClassRoomBagsUIScript>();
            Kit.Audio(canvas, "openBag");
            bags.bagsUICanvasGameObject = canvas;
            bags.bagImages = new Image[3];
            string[] colours = { "green", "blue", "red" };
            for (int i = 0; i < 3; i++)
            {
                bags.bagImages[i] = Kit.Obj(colours[i] + "BagImage", canvas.transform).AddComponent<Image>();
                Button open = Kit.Button(colours[i] + "BagOpenButton", bags.bagImages[i].transform);
                // Stores each open button by reflection, so ClassRoomBagsUIScript needs public
                // fields greenBagOpenButton, blueBagOpenButton and redBagOpenButton; GetField
                // returns null for a missing one and SetValue then throws.
                typeof(ClassRoomBagsUIScript).GetField(colours[i] + "BagOpenButton").SetValue(bags, open);
            }
            Kit.Fill(bags);
            // finishButton is not assigned here, so it comes from Kit.Fill(bags); the button and
            // then the whole canvas start hidden, after all wiring is done.
            bags.finishButton.gameObject.SetActive(false);
            canvas.SetActive(false);

            ElectionScript election = Kit.Script<ElectionScript>("ElectionScript");
            election.blurOptimizedEffect = Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>();
            election.bagCanvasGameObject = canvas;
            Kit.Fill(election);

            ClassRoomBagButtonScript bagButton = Story.Target<ClassRoomBagButtonScript>(5);
            bagButton.bagCanvasGameObject = canvas;
            // An empty array, not null, for the bag animators.
            bagButton.bagAnimators = new Animator[0];
            Kit.Fill(Story.Target<ClassRoomDoorButtonScript>(-6));
        }

        static void School()
        {
            Story.Scene(0);
            SchoolCamera();
            // The eight targets are 2 apart from x -7 to 7, all inside the walls at -9 and 9 and
            // the camera's end points at -10 and 10.
            Kit.Fill(Story.Target<SchoolSchoolHallButtonScript>(-7));
            Story.Target<SchoolHomeButtonScript>(-5);
            Kit.Fill(Story.Target<SchoolTeacherButtonScript>(-3));
            SchoolTeacherButton2Script teacher2 = Story.Target<SchoolTeacherButton2Script>(-1);
            // teacher2's two audio sources each get their own child object, with matching names.
            teacher2.iCanCollectSomeMoneyAudioSources = new[] { Kit.Audio(Kit.Obj("iCanCollectSomeMoney1", teacher2.transform), "iCanCollectSomeMoney1"), Kit.Audio(Kit.Obj("iCanCollectSomeMoney2", teacher2.transform), "iCanCollectSomeMoney2") };
            Kit.Fill(teacher2);
            Kit.Fill(Story.Target<SchoolHamkelasiButtonScript>(1));
            Story.Target<SchoolMiniGameSchoolStoreHiddenObjectButtonScript>(3);
            Story.Target<SchoolMiniGameElectricButtonScript>(5);
            Story.Target<SchoolMiniGameLampsButtonScript>(7);
            Kit.Fill(Kit.Script<SchoolBackgroundScript>("SchoolBackgroundScript"));
            Kit.Fill(Kit.Script<SchoolHamkelasisInLastTimeScript>("SchoolHamkelasisInLastTimeScript"));
            Kit.Script<SchoolHamkelasiAndTeacherBeforMiniGameElectricScript>("SchoolHamkelasiAndTeacherBeforMiniGameElectricScript");
        }

        // The camera that follows Obnezo between the scene's end points.
        public static void SchoolCamera()
        {
            // Camera.main finds the camera tagged MainCamera; with none, this line throws.
            GameObject cameraObject = Camera.main.gameObject;
            cameraObject.AddComponent<BoxCollider2D>().isTrigger = true;
            cameraObject.AddComponent<BoxCollider2D>().isTrigger = true;
            MovableCameraScript movable = cameraObject.AddComponent<MovableCameraScript>();
            movable.allCollider2DComponents = new Collider2D[0];
            // The edge triggers at -8 and 8 are children of the camera and move with it, while the
            // end points at -10 and 10 hang under the EndPointsScript object, not the camera.
            movable.rightEdgeCollider2D = Kit.Obj("rightEdge", cameraObject.transform, 8, 0).AddComponent<BoxCollider2D>();
            movable.leftEdgeCollider2D = Kit.Obj("leftEdge", cameraObject.transform, -8, 0).AddComponent<BoxCollider2D>();
            movable.rightEdgeCollider2D.isTrigger = true;
            movable.leftEdgeCollider2D.isTrigger = true;
            EndPointsScript ends = Kit.Script<EndPointsScript>("EndPointsScript");
            ends.rightEndPointCollider2D = Kit.Obj("rightEndPoint", ends.transform, 10, 0).AddComponent<BoxCollider2D>();
            ends.leftEndPointCollider2D = Kit.Obj("leftEndPoint", ends.transform, -10, 0).AddComponent<BoxCollider2D>();
        }

        // A hidden-object game: its items to tap, the name list made from a prefab, and the counter under an Animator.
        public static void HiddenObjects(HiddenObjectGameManagerScript.WhatIsLevel level, params string[] names)
        {
            Kit.Common();
            HiddenObjectGameManagerScript manager = Kit.Script<HiddenObjectGameManagerScript>("HiddenObjectGameManagerScript");
            manager.whatIsLevel = level;
            Kit.Audio(manager.gameObject, "win");
            // The counter text sits under the counter object that carries the Animator.
            GameObject counter = Kit.Obj("counter", manager.transform);
            counter.AddComponent<Animator>();
            manager.counterText = Kit.Text("counterText", counter.transform);
            // One item script per name; an empty names list leaves the array empty and the loop
            // unrun.
            manager.hiddenObjectItemScripts = new HiddenObjectItemScript[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // i % 2 * 2 alternates rows: for four names the items land at (-6, -1), (-2, 1),
                // (2, -1) and (6, 1).
                GameObject item = Kit.SpriteBox(names[i], null, -6 + 4 * i, -1 + i % 2 * 2);
                Kit.Audio(item, "pick");
                manager.hiddenObjectItemScripts[i] = item.AddComponent<HiddenObjectItemScript>();
                manager.hiddenObjectItemScripts[i].itemName = names[i];
            }
            // The item-name template gets its Image and text before MakePrefab, so the prefab
            // carries both.
            GameObject prefab = Kit.Obj("itemName");
            HiddenObjectUIItemNameScript itemName = prefab.AddComponent<HiddenObjectUIItemNameScript>();
            itemName.backgoundImage = prefab.AddComponent<Image>();
            itemName.textComponent = Kit.Text("text", prefab.transform);
            manager.itemNameGameObjectPrefab = Engine.MakePrefab(prefab);
            Kit.Fill(manager);
        }
    }
}
