/*
 * Covers the plumber and electric tile puzzles and the mini-game level menu. Tests either start
 * directly in a puzzle scene with Game.At for the story path, or use FromMenu to enter one game's
 * level panel for the menu path with its coin costs and unlocks. Taps use the same coordinates as
 * the tiles' transform positions. Results are checked against the tile arrays held by each ground
 * script's static instance. Coin balances and unlock flags are read from PlayerPrefs and
 * GameStateScript.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PuzzleTests
    {
        /// <summary>
        /// Returns the Game that Run hands back, so callers can wrap it in using. Each "wait 4"
        /// covers one scene load, first into the mini-game menu and then into the chosen game's
        /// level panel.
        /// </summary>
        static Game FromMenu(string panel, Dictionary<string, object> save)
        {
            return new Game(save).Run("click miniGameMenuButton", "wait 4", "click " + panel, "wait 4");
        }

        [Fact]
        public void PlumberStoryPlaysItsLevelsThenGoesHome()
        {
            using (Game game = Game.At("Plumber"))
            {
                // After the first tap and wait, the story puzzle is not yet solved and the current
                // ground has size 3. One more tap at (0, -1) finishes it and sets the solved flag.
                game.Run("click PlumberMiniGamePlumberButtonScript", "wait 4", "tap 0 0", "wait 5");
                Assert.False(GameStateScript.isMiniGamePlumberSolved);
                Assert.Equal(3, MiniGamePlumberGroundScript.instance.size);
                game.Run("tap 0 -1", "wait 4");
                Assert.True(GameStateScript.isMiniGamePlumberSolved);
                // The solved story plumber hands off to OutHome after one more scene load.
                game.Run("wait 4");
                Assert.Equal("OutHome", game.Scene);
            }
        }

        [Fact]
        public void PlumberTilesSlideOnlyIntoTheEmptySlotBesideThemAndFixedOnesStay()
        {
            using (Game game = Game.At("Plumber"))
            {
                // Taps at (-1, -1) and (1, -1) must not move anything, so the types read below are
                // the untouched layout: 6 at [0,2], 5 at [1,0] and 0 at [2,2].
                game.Run("click PlumberMiniGamePlumberButtonScript", "wait 4", "tap -1 -1", "tap 1 -1", "wait 1");
                MiniGamePlumberPipeScript[,] tiles = MiniGamePlumberGroundScript.instance.miniGamePlumberPipeScripts;
                Assert.Equal(6, tiles[0, 2].tileType);
                Assert.Equal(5, tiles[1, 0].tileType);
                Assert.Equal(0, tiles[2, 2].tileType);
                // Tapping (0, 0) makes the entries at [1,0] and [1,1] exchange types, 5 and 1.
                // Within 0.1 s the tile now stored at [1,0] sits at (0,1,0).
                game.Run("tap 0 0", "wait 0.1");
                Assert.Equal(1, tiles[1, 0].tileType);
                Assert.Equal(5, tiles[1, 1].tileType);
                Assert.Equal(new Vector3(0, 1, 0), tiles[1, 0].transform.position);
            }
        }

        [Fact]
        public void ElectricStoryLightsTwoLevelsThenGoesToSchool()
        {
            using (Game game = Game.At("MiniGameElectric"))
            {
                // The first tap completes level one without solving the story. The next level's
                // tile [0,1] starts as type 2, and one tap at (-1, 0) solves it, after which the
                // game moves to School.
                game.Run("tap 0 1", "wait 4");
                Assert.False(GameStateScript.isMiniGameElectricSolved);
                Assert.Equal(2, MiniGameElectricGroundScript.instance.miniGameElectricTileScripts[0, 1].tileType);
                game.Run("tap -1 0", "wait 0.1");
                Assert.True(GameStateScript.isMiniGameElectricSolved);
                game.Run("wait 4");
                Assert.Equal("School", game.Scene);
            }
        }

        [Fact]
        public void ElectricFromTheMenuPaysAndUnlocksOnceThenRestartsOrGoesOn()
        {
            // Level 1 is both reached and already bought in this save, so clicking it loads the
            // level without a purchase.
            using (Game game = FromMenu("electricButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGameElectric"] = 1, ["electricLevel1Untagged"] = 1 }))
            {
                game.Run("click electricLevel1", "wait 4", "tap -1 0", "wait 0.1");
                Assert.True(Game.Find("successResultPanelGameObject") != null);
                // The success panel sets timeScale to 0. A first solve of level 1 pays 200 coins
                // onto an empty balance and raises the max opened level to 2.
                Assert.Equal(0f, Time.timeScale);
                Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
                Assert.Equal(2, GameStateScript.maxLevelOpenedInMiniGameElectric);

                // Restarting and solving again brings the panel back but leaves coins at 200, so
                // the reward is paid only for the first solve.
                game.Run("click successRestartButton", "wait 0.1");
                Assert.True(Game.Find("successResultPanelGameObject") == null);
                game.Run("tap -1 0", "wait 0.1");
                Assert.True(Game.Find("successResultPanelGameObject") != null);
                Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
                game.Run("click successNextLevelButton", "wait 4");
                Assert.Equal("MiniGamesLevelsMenu", game.Scene);
                // Next Level returns to the level menu, where the second child of level 2's button
                // is inactive now that level 2 is reached.
                Assert.False(Game.Find("electricLevel2").transform.GetChild(1).gameObject.activeSelf);
            }
        }

        [Fact]
        public void LampsLightThroughACrossingByTheirOwnColour()
        {
            using (Game game = FromMenu("electricButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGameElectric"] = 2, ["electricLevel2Untagged"] = 1 }))
            {
                game.Run("click electricLevel2", "wait 4");
                MiniGameElectricTileScript[,] tiles = MiniGameElectricGroundScript.instance.miniGameElectricTileScripts;
                // At load, tile [2,2] is lit and [3,1] is dark. [2,1] is a crossing that carries
                // green vertically. One tap makes it also carry blue horizontally, which completes
                // level 2 and opens level 3.
                Assert.True(tiles[2, 2].onGameObject.activeSelf);
                Assert.False(tiles[3, 1].onGameObject.activeSelf);
                Assert.Equal(MiniGameElectricTileScript.TileColor.green, tiles[2, 1].verticalTileColor);
                game.Run("tap -0.5 0.5", "wait 0.1");
                Assert.Equal(MiniGameElectricTileScript.TileColor.blue, tiles[2, 1].horizontalTileColor);
                Assert.True(Game.Find("successResultPanelGameObject") != null);
                Assert.Equal(3, GameStateScript.maxLevelOpenedInMiniGameElectric);
            }
        }

        [Fact]
        public void PlumberFromTheMenuPaysOnceForANewLevel()
        {
            // Max level 1 means level 0 was already passed, so solving it shows success but pays
            // nothing and coins stay 0. Home then returns to FirstMenu.
            using (Game game = FromMenu("plumerButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGamePlumber"] = 1 }))
            {
                game.Run("click plumberLevel0", "wait 4", "tap 0 0", "wait 4");
                Assert.True(Game.Find("successResultPanelGameObject") != null);
                Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
                game.Run("click successHomeButton", "wait 4");
                Assert.Equal("FirstMenu", game.Scene);
            }
        }

        [Fact]
        public void LevelsAreLockedUntilReachedAndBoughtWithCoins()
        {
            // With max level 1 and 50 coins, only the electric panel is shown. Level 2 is beyond
            // the reached level, so clicking it does nothing and no panel opens. Level 1 is
            // reached but not bought, and 50 coins are too few, so the no-coin panel opens.
            using (Game game = FromMenu("electricButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGameElectric"] = 1, ["Gem"] = 50 }))
            {
                Assert.True(Game.Find("caroetryLevelPanel") == null);
                game.Run("click electricLevel2", "wait 4");
                Assert.Equal("MiniGamesLevelsMenu", game.Scene);
                Assert.True(Game.Find("noCoin_Panel") == null);

                game.Run("click electricLevel1", "wait 4");
                Assert.True(Game.Find("noCoin_Panel") != null);
                Assert.Equal("MiniGamesLevelsMenu", game.Scene);

                // At 150 coins, buying level 1 costs 100 (150 to 50), stores its bought flag as 1
                // and loads it with levelMiniGameElectricWantLoadFromMenu set to 1.
                PlayerPrefs.SetInt("Gem", 150);
                game.Run("click noCoinCloseButton", "click electricLevel1", "wait 4");
                Assert.Equal(50, PlayerPrefs.GetInt("Gem"));
                Assert.Equal(1, PlayerPrefs.GetInt("electricLevel1Untagged"));
                Assert.Equal("MiniGameElectric", game.Scene);
                Assert.Equal(1, GameStateScript.levelMiniGameElectricWantLoadFromMenu);
            }
        }

        [Fact]
        public void MenusGreyLockedGamesAndGoBack()
        {
            // Back on the mini-game menu returns to FirstMenu. A locked game such as the runner is
            // not clickable, and its first child image is drawn at alpha 0.5. An opened game loads
            // with isFromMenu set.
            using (Game game = FromMenu("backButton", new Dictionary<string, object> { ["isMiniGameLampsOpened"] = 1 }))
            {
                Assert.Equal("FirstMenu", game.Scene);
                game.Run("click miniGameMenuButton", "wait 4");
                Assert.False(Game.Clickable("runnerButton"));
                Assert.Equal(0.5f, Game.Find("runnerButton").transform.GetChild(0).GetComponent<Image>().color.a, 2);
                Assert.True(Game.Clickable("lampsButton"));
                game.Run("click lampsButton", "wait 4");
                Assert.True(GameStateScript.isFromMenu);
                Assert.True(game.Printed("[scene] MiniGameLamps"));
            }
            using (Game game = FromMenu("electricButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGameElectric"] = 1, ["maxLevelOpenedInMiniGameCaroetry"] = 1 }))
            {
                // Going back from the electric panel and choosing the caroetry game shows its
                // level panel in place of the electric one.
                game.Run("click backButton", "wait 4", "click careotryButton", "wait 4");
                Assert.True(Game.Find("caroetryLevelPanel") != null);
                Assert.True(Game.Find("electricLevelPanel") == null);
            }
        }

        [Fact]
        public void ABuyLevelButtonChargesItsPriceOnceBought()
        {
            // The buy button's price follows from the balances: 200 drops to 50, so it costs 150.
            // The second click, with only 50 left, opens the no-coin panel and charges nothing.
            using (Game game = FromMenu("electricButton", new Dictionary<string, object> { ["maxLevelOpenedInMiniGameElectric"] = 1, ["Gem"] = 200, ["buyLevelButtonUntagged"] = 1 }))
            {
                game.Run("click buyLevelButton");
                Assert.Equal(50, PlayerPrefs.GetInt("Gem"));
                game.Run("click buyLevelButton");
                Assert.True(Game.Find("noCoin_Panel") != null);
                Assert.Equal(50, PlayerPrefs.GetInt("Gem"));
            }
        }
    }
}
