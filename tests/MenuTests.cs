/*
 * Exercises the main menu and the save flow through the Game harness. Each test builds a Game,
 * sometimes seeded with a dictionary of saved values, and drives it with scripted command strings
 * such as clicks and waits. It then checks the current scene, logged output lines, PlayerPrefs
 * values and the static fields of GameStateScript. Scene changes are expected to pass through
 * LoadingScene, so the tests wait a few seconds after a click before checking the scene. Restart
 * is used to check what survives a reload.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartShowsFirstMenuWithTheCoins()
        {
            // The seeded Gem value of 250 is expected to appear unchanged as the text "250" on
            // gemText.
            using (Game game = new Game(new Dictionary<string, object> { ["Gem"] = 250 }))
            {
                Assert.Equal("FirstMenu", game.Scene);
                Assert.Equal("250", game.Get<Text>("gemText").text);
            }
        }

        [Fact]
        public void NewGameWithoutSaveGoesThroughLoadingToBeginStoryBoard()
        {
            using (Game game = new Game())
            {
                // Four seconds is enough to pass through LoadingScene. With no saved story scene,
                // a new game lands on BeginStoryBoard.
                game.Run("click startButtonScript", "wait 4");
                Assert.True(game.Printed("[scene] LoadingScene"));
                Assert.Equal("BeginStoryBoard", game.Scene);
            }
        }

        [Fact]
        public void NewGameOverASaveAsksAndYesKeepsCoinsMuteHelpAndUnlocks()
        {
            // The save mixes story progress (teacher, bag, last scene) with values a new game must
            // keep: coins, mute and sound settings, a help flag and mini-game unlocks. The Yes
            // branch below checks that only the story progress is reset.
            Dictionary<string, object> save = new Dictionary<string, object>
            {
                ["Gem"] = 300, ["isTalkedWithTeacher"] = 1, ["isBagWatched"] = 1, ["isMute"] = 1, ["Sounds"] = 1,
                ["helpInfoDisplayed[2]"] = 1, ["maxLevelOpenedInMiniGamePlumber"] = 2, ["isMiniGameLampsOpened"] = 1,
                ["lastObnezoSceneName"] = "School"
            };
            using (Game game = new Game(save))
            {
                game.Run("click startButtonScript");
                // With a save present, Start opens a confirmation panel instead of loading. No
                // closes the panel and leaves the story flags untouched.
                Assert.True(Game.Find("startNewGamePanelGameObject") != null);
                game.Run("click startNewGamePanelNoButton");
                Assert.True(Game.Find("startNewGamePanelGameObject") == null);
                Assert.True(GameStateScript.isTalkedWithTeacher);

                game.Run("click startButtonScript", "click startNewGamePanelYesButton");
                Assert.True(Game.Find("startNewGamePanelGameObject") == null);
                Assert.False(GameStateScript.isTalkedWithTeacher);
                Assert.False(GameStateScript.isBagWatched);
                // After Yes, the last story scene is reset to BeginStoryBoard, while the current
                // scene is still FirstMenu at this point.
                Assert.Equal("BeginStoryBoard", GameStateScript.lastObnezoSceneName);
                Assert.Equal(300, PlayerPrefs.GetInt("Gem"));
                Assert.True(GameStateScript.isMute);
                Assert.True(GameStateScript.helpInfoDisplayed[2]);
                Assert.Equal(2, GameStateScript.maxLevelOpenedInMiniGamePlumber);
                Assert.True(GameStateScript.isMiniGameLampsOpened);
                Assert.Equal("FirstMenu", game.Scene);
            }
        }

        [Fact]
        public void ContinueLoadsTheLastStorySceneThroughLoading()
        {
            // Continue reads lastObnezoSceneName, here EndStoryBoard, and loads it through
            // LoadingScene.
            using (Game game = new Game(new Dictionary<string, object> { ["lastObnezoSceneName"] = "EndStoryBoard" }))
            {
                game.Run("click continueButton", "wait 4");
                Assert.True(game.Printed("[scene] LoadingScene"));
                Assert.Equal("EndStoryBoard", game.Scene);
            }
        }

        [Fact]
        public void MuteSettingsShopMiniGamesAndLinks()
        {
            using (Game game = new Game())
            {
                // One Run clicks five buttons in turn. Each effect is then checked separately: the
                // settings animator trigger, the open shop panel and the two link openings
                // recorded as [url] lines.
                game.Run("click volumeButton", "click settingButton", "click shopButton", "click moreGameButton", "click websiteButton");
                Assert.True(GameStateScript.isMute);
                Assert.True(game.Printed("[animator] settingPanelAnimator: trigger Toggle"));
                Assert.True(Game.Find("shop_Panel") != null);
                Assert.True(game.Printed("[url] https://cafebazaar.ir/developer/obrotix/?l=fa"));
                Assert.True(game.Printed("[url] http://obrotix.example/"));

                // The shop is closed first. Entering the mini-game menu from here sets
                // isInMiniGameFromOutOfGame.
                game.Run("click exitShopButton", "click miniGameMenuButton", "wait 4");
                Assert.True(GameStateScript.isInMiniGameFromOutOfGame);
                Assert.True(game.Printed("MiniGamesMenu"));

                // Restart reloads the game. Mute must survive the reload, and the volume button
                // must show the muted sprite from the start.
                game.Restart();
                Assert.True(GameStateScript.isMute);
                Assert.Equal("volumeMuteSprite", Game.Find("volumeButton").GetComponent<Image>().sprite.name);
            }
        }

        [Fact]
        public void ProgressIsSavedEveryFiveSecondsAndOnQuitAndContinueReturnsThere()
        {
            using (Game game = new Game())
            {
                GameStateScript.isTalkedWithTeacher = true;
                GameStateScript.lastObnezoSceneName = "EndStoryBoard";
                GameStateScript.obnezoLastPositions["School"] = new Vector3(1.5f, -2f, 0);
                // Waiting 5.2 s passes one five-second save tick, so the flag set above reaches
                // PlayerPrefs as 1.
                game.Run("wait 5.2");
                Assert.Equal(1, PlayerPrefs.GetInt("isTalkedWithTeacher"));

                // isBasketCatched is set after the tick and is never waited on, so its survival
                // across Restart shows that quitting also saves.
                GameStateScript.isBasketCatched = true;
                game.Restart();
                Assert.True(GameStateScript.isTalkedWithTeacher);
                Assert.True(GameStateScript.isBasketCatched);
                Assert.Equal(new Vector3(1.5f, -2f, 0), GameStateScript.obnezoLastPositions["School"]);
                game.Run("click continueButton", "wait 4");
                Assert.Equal("EndStoryBoard", game.Scene);

                GameStateScript.isHiMotherVoicePlayed = true;
                // A second SaveAndLoadManagerScript must go away within 0.1 s without reloading
                // state: the in-memory flag stays true and exactly one manager remains.
                new GameObject("SaveAndLoadManagerScript").AddComponent<SaveAndLoadManagerScript>();
                game.Run("wait 0.1");
                Assert.True(GameStateScript.isHiMotherVoicePlayed);
                Assert.Single(Object.FindObjectsOfType<SaveAndLoadManagerScript>());
            }
        }

        [Fact]
        public void BeginStoryBoardSkipsOrEndsAfter31Seconds()
        {
            using (Game game = new Game())
            {
                // Skip is pressed 3 s into the storyboard and leads to NamazKhane after the
                // loading wait.
                game.Run("click startButtonScript", "wait 3", "click skipButton", "wait 4");
                Assert.True(game.Printed("[scene] NamazKhane"));

                game.Restart();
                game.Run("click startButtonScript", "wait 4");
                // Clearing Output makes later Printed checks see only new lines. The 30 s wait
                // shows the storyboard has not ended early, and the next 5 s cover the 31 s end
                // plus loading.
                game.Output.Clear();
                game.Run("wait 30");
                Assert.False(game.Printed("NamazKhane"));
                game.Run("wait 5");
                Assert.True(game.Printed("[scene] NamazKhane"));
            }
        }

        [Fact]
        public void EndStoryBoardReturnsToFirstMenuAfter42Seconds()
        {
            using (Game game = new Game(new Dictionary<string, object> { ["lastObnezoSceneName"] = "EndStoryBoard" }))
            {
                // Four seconds of loading plus 41 s stays under the 42 s end. The extra 5 s
                // crosses that end and the load back to FirstMenu, and only then is
                // endStoryBoardWatched set.
                game.Run("click continueButton", "wait 4", "wait 41");
                Assert.Equal("EndStoryBoard", game.Scene);
                Assert.False(GameStateScript.endStoryBoardWatched);
                game.Run("wait 5");
                Assert.Equal("FirstMenu", game.Scene);
                Assert.True(GameStateScript.endStoryBoardWatched);
            }
        }
    }
}
