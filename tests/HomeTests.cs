/*
 * Walks the story scenes with Game.At saves that set progress flags, clicking named buttons and
 * waiting long enough for talks and scene changes to finish. Checks read GameStateScript flags,
 * whether objects exist or can be clicked, Gem in PlayerPrefs, the active scene, or lines the host
 * printed tagged "[scene]" or "[sound]". Several tests open sessions one after another, each with
 * its own save, to compare a scene under different flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class HomeTests
    {
        [Fact]
        public void FatherTalksThenPickupsAndTheHomeStoreOpen()
        {
            using (Game game = Game.At("OutHome"))
            {
                // Before the talk with the father, OutHomeKhakButtonScript is not clickable; a
                // 29-second wait lets the talk finish and removes the father button.
                Assert.False(Game.Clickable("OutHomeKhakButtonScript"));
                game.Run("click OutHomeFatherButtonScript", "wait 29");
                Assert.True(GameStateScript.isTalkedWithFatherPart1);
                Assert.True(Game.Find("OutHomeFatherButtonScript") == null);
                // Picking up sets isOutHomeKhakCatched and removes its trigger object; the store
                // button then leads to MiniGameHomeStoreHiddenObject.
                game.Run("click OutHomeKhakButtonScript", "wait 2");
                Assert.True(GameStateScript.isOutHomeKhakCatched);
                Assert.True(Game.Find("OutHomeKhakButtonScriptTrigger") == null);
                game.Run("click OutHomeHoumeStoreButtonScript", "wait 8");
                Assert.Equal("MiniGameHomeStoreHiddenObject", game.Scene);
            }
        }

        [Fact]
        public void AfterPlantingFatherSendsObnezoToThePlumber()
        {
            // With isTalkedWithFatherPart1 and isMiniGamePlantingSolved saved, loading the scene
            // alone sets isTalkedWithFatherPart2, and no fatherAnimator is present.
            using (Game game = Game.At("OutHome", "isTalkedWithFatherPart1", "isMiniGamePlantingSolved"))
            {
                Assert.True(GameStateScript.isTalkedWithFatherPart2);
                Assert.True(Game.Find("fatherAnimator") == null);
                // The plumber button leads to Plumber, whose own button then loads
                // MiniGamePlumber, which shows in the printed output.
                game.Run("wait 0.1", "click OutHomeMiniGamePlumberButtonScript", "wait 8");
                Assert.Equal("Plumber", game.Scene);
                game.Run("click PlumberMiniGamePlumberButtonScript", "wait 4");
                Assert.True(game.Printed("[scene] MiniGamePlumber"));
            }
        }

        [Fact]
        public void ClassmateWalksInAfterThePlumberThenTheWayToCarpentryOpens()
        {
            using (Game game = Game.At("OutHome", "isMiniGamePlumberSolved"))
            {
                // After isMiniGamePlumberSolved, isHamkelasiWalkedInOutHome is still false at 7
                // seconds and true at 12, and OutHome has been printed as a scene at least twice.
                game.Run("wait 7");
                Assert.False(GameStateScript.isHamkelasiWalkedInOutHome);
                game.Run("wait 5");
                Assert.True(GameStateScript.isHamkelasiWalkedInOutHome);
                Assert.True(game.Count("[scene] OutHome") >= 2);
                // The way to the carpentry goes through OutCarpentryCinematic, which gives way to
                // OutCarpentry after 6 seconds.
                game.Run("click OutHomeToOutCarpentryButtonScript", "wait 8");
                Assert.Equal("OutCarpentryCinematic", game.Scene);
                game.Run("wait 6");
                Assert.Equal("OutCarpentry", game.Scene);
            }
        }

        [Fact]
        public void ClassmatesElectionYesTakesObnezoToSchoolAndEggsCloseAfterIt()
        {
            using (Game game = Game.At("OutHome", "isTalkedWithMotherPart1", "isBasketCatched"))
            {
                // With isTalkedWithMotherPart1 and isBasketCatched the egg game is clickable, and
                // 4 seconds in ElectionScript appears with the main camera's BlurOptimized
                // enabled.
                Assert.True(Game.Clickable("OutHomeMiniGameEggCollectButtonScript"));
                game.Run("wait 4");
                Assert.True(Game.Find("ElectionScript") != null);
                Assert.True(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled);
                // yesButton sets both election flags and locks the egg game; going to school then
                // lands in School with isGoToSchoolWithBus false.
                game.Run("click yesButton");
                Assert.True(GameStateScript.isGoToSchoolWithHamkelasiHa);
                Assert.True(GameStateScript.isOutHomeElectionElected);
                Assert.False(Game.Clickable("OutHomeMiniGameEggCollectButtonScript"));
                game.Run("click OutHomeGoToSchoolButtonScript", "wait 8");
                Assert.Equal("School", game.Scene);
                Assert.False(GameStateScript.isGoToSchoolWithBus);
            }
            using (Game game = Game.At("OutHome", "isTalkedWithMotherPart1", "isBasketCatched"))
            {
                // noButton still marks the election as done, but not the school trip, and the egg
                // game stays reachable.
                game.Run("wait 4", "click noButton");
                Assert.True(GameStateScript.isOutHomeElectionElected);
                Assert.False(GameStateScript.isGoToSchoolWithHamkelasiHa);
                game.Run("click OutHomeMiniGameEggCollectButtonScript", "wait 8");
                Assert.True(game.Printed("[scene] MiniGameEggCollect"));
            }
        }

        [Fact]
        public void MotherAsksForEggsThenPaysAndWantsTheChador()
        {
            using (Game game = Game.At("HomeHall", "isMiniGameCaroetrySolved"))
            {
                // The basket stays unclickable until the mother talk, which takes 11 seconds after
                // the click.
                Assert.False(Game.Clickable("HomeHallBasketButtonScript"));
                game.Run("wait 2", "click HomeHallMotherButtonScript", "wait 11");
                Assert.True(GameStateScript.isTalkedWithMotherPart1);
                game.Run("click HomeHallBasketButtonScript", "wait 3");
                // Taking the basket sets isBasketCatched and removes the basket object.
                Assert.True(GameStateScript.isBasketCatched);
                Assert.True(Game.Find("basket") == null);
            }
            using (Game game = Game.At("HomeHall", "isMiniGameCaroetrySolved", "isTalkedWithMotherPart1", "isGoToSchoolWithHamkelasiHa"))
            {
                // Once isGoToSchoolWithHamkelasiHa is set, the basket is not offered even though
                // it was never taken.
                Assert.False(Game.Clickable("HomeHallBasketButtonScript"));
            }
            using (Game game = Game.At("HomeHall", "isMiniGameCaroetrySolved", "isTalkedWithMotherPart1", "isMiniGameEggCollectSolved", "isHiMotherVoicePlayed"))
            {
                // With the egg game solved, moneyGameObject is shown; 18 seconds into the talk the
                // mother has paid 100 Gem and the money is gone.
                Assert.True(Game.Find("moneyGameObject") != null);
                game.Run("click HomeHallMotherButtonScript", "wait 18");
                Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
                Assert.True(Game.Find("moneyGameObject") == null);
                // After 20 more seconds part 2 is done, but HomeHallMotherButton2Script only
                // becomes usable once the chador is taken.
                game.Run("wait 20");
                Assert.True(GameStateScript.isTalkedWithMotherPart2);
                Assert.False(Game.Clickable("HomeHallMotherButton2Script"));
                game.Run("click HomeHallCahdorButtonScript", "wait 6");
                Assert.True(GameStateScript.isChadorCatched);
                game.Run("click HomeHallMotherButton2Script", "wait 6");
                Assert.True(GameStateScript.isChadorBringed);
                // Bringing the chador makes the school button clickable in OutHome.
                game.Run("click HomeHallOutHomeButtonScript", "wait 8");
                Assert.Equal("OutHome", game.Scene);
                Assert.True(Game.Clickable("OutHomeGoToSchoolButtonScript"));
            }
        }

        [Fact]
        public void PlantingOpensOnlyWithStoreItemsSoilAndFertilizer()
        {
            using (Game game = Game.At("ObnezoRoom", "isMiniGameHomeStoreHiddenObjectSolved", "isOutHomeKhakCatched"))
            {
                // Without isOutHomeKoodCatched the planting button only plays
                // iShouldBringOtherObjectsVoiceAudioSource and stays in ObnezoRoom.
                game.Run("click ObnezoRoomMiniGamePlantingButtonScript", "wait 4");
                Assert.True(game.Printed("[sound] iShouldBringOtherObjectsVoiceAudioSource"));
                Assert.Equal("ObnezoRoom", game.Scene);
                game.Run("click ObnezoRoomHomeHallButtonScript", "wait 9");
                Assert.Equal("HomeHall", game.Scene);
            }
            using (Game game = Game.At("ObnezoRoom", "isMiniGameHomeStoreHiddenObjectSolved", "isOutHomeKhakCatched", "isOutHomeKoodCatched"))
            {
                // With isOutHomeKoodCatched added, the same click loads MiniGamePlanting.
                game.Run("click ObnezoRoomMiniGamePlantingButtonScript", "wait 6");
                Assert.True(game.Printed("[scene] MiniGamePlanting"));
            }
        }

        [Fact]
        public void CarpentryDoorsOpenInOrderAndTheCarpenterPays()
        {
            using (Game game = Game.At("Carpentry"))
            {
                // The tools board opens only after the 30-second talk sets
                // isTalkedWithHamkelasiInCarpentry, while the Caroetry button stays locked.
                Assert.False(Game.Clickable("CarpentryMiniGameToolsBoardButtonScript"));
                game.Run("wait 30");
                Assert.True(GameStateScript.isTalkedWithHamkelasiInCarpentry);
                Assert.True(Game.Clickable("CarpentryMiniGameToolsBoardButtonScript"));
                Assert.False(Game.Clickable("CarpentryMiniGameCaroetryButtonScript"));
                game.Run("click CarpentryMiniGameToolsBoardButtonScript", "wait 6");
                Assert.Equal("MiniGameToolsBoardHiddenObject", game.Scene);
            }
            using (Game game = Game.At("Carpentry", "isTalkedWithHamkelasiInCarpentry", "isMiniGameToolsBoardSolved", "isMiniGameCaroetrySolved"))
            {
                // Once Caroetry is solved its button is locked again, and in this state there is
                // no carpenter button.
                Assert.False(Game.Clickable("CarpentryMiniGameCaroetryButtonScript"));
                Assert.True(Game.Find("CarpentryCarpenterButtonScript") == null);
                game.Run("click CarpentryMiniGameCutTimberButtonScript", "wait 8");
                Assert.True(game.Printed("[scene] MiniGameCutTimber"));
            }
            using (Game game = Game.At("Carpentry", "isTalkedWithHamkelasiInCarpentry", "isMiniGameToolsBoardSolved", "isMiniGameCaroetrySolved", "isMiniGameCutTimberSolved"))
            {
                // With all three carpentry games solved, the carpenter pays 100 Gem within 14
                // seconds; 20 seconds later the talk is done.
                game.Run("click CarpentryCarpenterButtonScript", "wait 14");
                Assert.Equal(100, PlayerPrefs.GetInt("Gem"));
                game.Run("wait 20");
                Assert.True(GameStateScript.isTalkedWithCarpenter);
                // Leaving shows OutCarpentryHamkelasiScript in OutCarpentry, and going home shows
                // sunsetBackgroundGameObject.
                game.Run("click CarpentryOutCarpentryButtonScript1", "wait 10");
                Assert.Equal("OutCarpentry", game.Scene);
                Assert.True(Game.Find("OutCarpentryHamkelasiScript") != null);
                game.Run("click OutCarpentryOutHomeButtonScript", "wait 9");
                Assert.Equal("OutHome", game.Scene);
                Assert.True(Game.Find("sunsetBackgroundGameObject") != null);
            }
        }

        [Fact]
        public void ClassmateLeadsIntoTheCarpentry()
        {
            using (Game game = Game.At("OutCarpentry"))
            {
                // On the first visit OutCarpentryHamkelasiScript is absent and the home button is
                // locked; entering the carpentry sets isHamkelasiWalkedInOutCarpentry.
                Assert.True(Game.Find("OutCarpentryHamkelasiScript") == null);
                Assert.False(Game.Clickable("OutCarpentryOutHomeButtonScript"));
                game.Run("click OutCarpentryCarpentryButtonScript", "wait 10");
                Assert.True(GameStateScript.isHamkelasiWalkedInOutCarpentry);
                Assert.Equal("Carpentry", game.Scene);
            }
        }

        [Fact]
        public void HomeStoreAndToolsBoardHiddenObjectsSolveTheirLevel()
        {
            using (Game game = Game.At("MiniGameHomeStoreHiddenObject"))
            {
                // Both hidden-object games take the same three taps at (-6, -1), (-2, 1) and (2,
                // -1); 7 seconds later each is solved and back in its own scene, OutHome or
                // Carpentry.
                game.Run("tap -6 -1", "tap -2 1", "tap 2 -1", "wait 7");
                Assert.True(GameStateScript.isMiniGameHomeStoreHiddenObjectSolved);
                Assert.Equal("OutHome", game.Scene);
            }
            using (Game game = Game.At("MiniGameToolsBoardHiddenObject"))
            {
                game.Run("tap -6 -1", "tap -2 1", "tap 2 -1", "wait 7");
                Assert.True(GameStateScript.isMiniGameToolsBoardSolved);
                Assert.Equal("Carpentry", game.Scene);
            }
        }
    }
}
