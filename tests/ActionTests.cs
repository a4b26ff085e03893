/*
 * Drives the mini-games through Game sessions, either from a save that resumes inside the
 * mini-game scene or from the menu with a save that sets its flags. Helpers turn what is on screen
 * into input commands. Play calls FollowEggs, TapBurnedLamp or the closure from Sawyer once per
 * frame and falls back to a short wait when they return null. Saw and Drag build fixed command
 * lists. Tests also call the game's singletons directly, adding eggs or score, calling Spawn or
 * swapping cut points, to reach an end state quickly. They then check GameStateScript flags, Gem
 * in PlayerPrefs, time scale, UI text and the scene the story moves on to.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class ActionTests
    {
        /// <summary>
        /// Uses two decimals and the invariant culture so command strings always use a dot, e.g.
        /// -3.456f gives "-3.46" and 1.5f gives "1.50".
        /// </summary>
        static string F(float value) { return value.ToString("0.00", CultureInfo.InvariantCulture); }

        // Plays frame by frame: the step gives the command of each frame, until the condition holds or time runs out.
        static void Play(Game game, float seconds, Func<string> step, Func<bool> done)
        {
            // The frame budget is seconds divided by Engine.Step, and done is checked before each
            // frame, so a condition that already holds runs no frame; on timeout the loop just
            // ends and leaves any check to the caller.
            for (int frame = 0; frame < seconds / Engine.Step && !done(); frame++)
            {
                // A null command from step becomes a 0.02-second wait, so the game keeps running
                // while the helper has nothing to do.
                game.Run(step() ?? "wait 0.02");
            }
        }

        static string FollowEggs()
        {
            // Skips type 3, invisible (alpha 0) eggs and eggs at or below y -2.4, then picks the
            // lowest one, e.g. eggs at y 1.0 and -1.8 pick the one at -1.8.
            MiniGameEggCollectEggScript egg = UnityEngine.Object.FindObjectsOfType<MiniGameEggCollectEggScript>()
                .Where(e => e.type != 3 && e.spriteRendererComponent.color.a > 0 && e.transform.position.y > -2.4f)
                .OrderBy(e => e.transform.position.y).FirstOrDefault();
            // Steers to the egg's x at y 0; returning null when no egg qualifies makes Play wait
            // instead.
            return egg == null ? null : "move " + F(egg.transform.position.x) + " 0";
        }

        [Fact]
        public void EggCollectStoryWinsWithTenEggs()
        {
            using (Game game = Game.At("MiniGameEggCollect"))
            {
                // The story entry shows showPanelTou, which is closed before any steering starts.
                Assert.True(Game.Find("showPanelTou") != null);
                game.Run("click closeTutorialButton");
                // Follows eggs for up to 120 seconds, stopping once the solved flag is set.
                Play(game, 120, FollowEggs, () => GameStateScript.isMiniGameEggCollectSolved);
                Assert.True(GameStateScript.isMiniGameEggCollectSolved);
                Assert.True(GameStateScript.isMiniGameEggCollectOpened);
                // Solving is expected at exactly ten eggs, as read from the score text, and six
                // seconds later the story is in OutHome.
                Assert.Equal("10", game.Get<Text>("curScoreText").text);
                game.Run("wait 6");
                Assert.Equal("OutHome", game.Scene);
            }
        }

        [Fact]
        public void ThreeBrokenEggsEndTheGameAndSpecialEggsResetOrSlow()
        {
            using (Game game = Game.At("MiniGameEggCollect"))
            {
                // Puts the pointer at x 0 and lets a tenth of a second pass before the spawner and
                // basket singletons are driven directly.
                game.Run("move 0 0", "wait 0.1");
                MiniGameEggCollectEggSpawnerScript spawner = MiniGameEggCollectEggSpawnerScript.instance;
                // Two eggs are put in the basket so that the reset from the next spawn shows as a
                // drop to 0.
                MiniGameEggCollectBasketScript.instance.AddEgg();
                MiniGameEggCollectBasketScript.instance.AddEgg();
                // Spawn(2, 3) on chickens[1] is expected to empty the basket within 3 seconds with
                // no steering.
                spawner.chickens[1].Spawn(2, 3);
                Play(game, 3, () => null, () => MiniGameEggCollectBasketScript.instance.curEggInBasketNumber == 0);
                Assert.Equal(0, MiniGameEggCollectBasketScript.instance.curEggInBasketNumber);

                spawner.chickens[1].Spawn(3, 3);
                game.Run("wait 2");
                // Eggs that exist 2 seconds after Spawn(3, 3) are recorded, so the check after 4
                // more seconds only looks at eggs that appeared since, and one of them must have
                // moveSpeed 1.
                MiniGameEggCollectEggScript[] before = UnityEngine.Object.FindObjectsOfType<MiniGameEggCollectEggScript>();
                game.Run("wait 4");
                Assert.Contains(UnityEngine.Object.FindObjectsOfType<MiniGameEggCollectEggScript>().Except(before), e => e.moveSpeed == 1f);

                // Holding the pointer at x -10 lets eggs fall past the basket until
                // normalGameOverPanelGameObject appears, for up to 60 seconds.
                Play(game, 60, () => "move -10 0", () => Game.Find("normalGameOverPanelGameObject") != null);
                // Game over pauses time and leaves the health bar empty to two decimals, without
                // solving the game.
                Assert.Equal(0f, Time.timeScale);
                Assert.Equal(0f, game.Get<Image>("healthBarContentImage").fillAmount, 2);
                Assert.False(GameStateScript.isMiniGameEggCollectSolved);
            }
        }

        [Fact]
        public void EggCollectFromTheMenuPaysTheRecordAndTheVideoRevives()
        {
            // The save sets isMiniGameEggCollectOpened and helpInfoDisplayed[4] but no Gem, so Gem
            // reads 0 until the record is paid.
            Dictionary<string, object> save = new Dictionary<string, object> { ["isMiniGameEggCollectOpened"] = 1, ["helpInfoDisplayed[4]"] = 1 };
            // Reaches the mini-game through the menu, waiting 4 seconds after each click.
            using (Game game = new Game(save).Run("click miniGameMenuButton", "wait 4", "click eggCollectButton", "wait 4"))
            {
                Assert.Equal("MiniGameEggCollect", game.Scene);
                // Four eggs added directly give a score above zero before the basket is moved
                // away.
                for (int i = 0; i < 4; i++)
                {
                    MiniGameEggCollectBasketScript.instance.AddEgg();
                }
                Play(game, 60, () => "move -10 0", () => Game.Find("recordResultPanelGameObject") != null);
                // caught is read after the game has ended, so it includes every egg that landed;
                // the record text, Gem and the best score must all equal it, e.g. 4 caught gives
                // "4" and Gem 4.
                int caught = MiniGameEggCollectBasketScript.instance.curEggInBasketNumber;
                Assert.Equal(caught.ToString(), game.Get<Text>("recordText").text);
                Assert.Equal(caught, PlayerPrefs.GetInt("Gem"));
                Assert.Equal(caught, GameStateScript.maxMiniGameEggCollectScore);

                // The video revives the run: the record panel closes, time runs at 1 again and
                // health is full.
                game.Run("click videoButton", "wait 1");
                Assert.True(Game.Find("recordResultPanelGameObject") == null);
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(1f, game.Get<Image>("healthBarContentImage").fillAmount);
            }
        }

        static string TapBurnedLamp()
        {
            // Only burned lamps less than 4 units from the centre in x count, and the first one
            // found is tapped at its position, e.g. a lamp at (1.234, -0.5) gives "tap 1.23
            // -0.50".
            MiniGameLampsLampScript lamp = UnityEngine.Object.FindObjectsOfType<MiniGameLampsLampScript>()
                .FirstOrDefault(l => l.lampType == MiniGameLampsLampScript.LampType.burned && Mathf.Abs(l.transform.position.x) < 4);
            return lamp == null ? null : "tap " + F(lamp.transform.position.x) + " " + F(lamp.transform.position.y);
        }

        [Fact]
        public void LampsStoryScoresTwentyBurnedLampsThenEnds()
        {
            using (Game game = Game.At("MiniGameLamps"))
            {
                // The object named game exists only after startGameButton is clicked.
                Assert.True(Game.Find("game") == null);
                game.Run("click startGameButton", "wait 1");
                Assert.True(Game.Find("game") != null);
                // Taps burned lamps for up to 200 seconds until the solved flag is set; 6 more
                // seconds lead to EndStoryBoard.
                Play(game, 200, TapBurnedLamp, () => GameStateScript.isMiniGameLampsSolved);
                Assert.True(GameStateScript.isMiniGameLampsSolved);
                Assert.True(GameStateScript.isMiniGameLampsOpened);
                game.Run("wait 6");
                Assert.Equal("EndStoryBoard", game.Scene);
            }
        }

        [Fact]
        public void LampTypesScoreSpeedOrCostHealth()
        {
            using (Game game = Game.At("MiniGameLamps"))
            {
                game.Run("click startGameButton", "wait 1");
                MiniGameLampsManagerScript manager = MiniGameLampsManagerScript.instance;
                // tap keeps tapping burned lamps while it waits up to 60 seconds for a lamp of the
                // wanted type near the centre; the done predicate stores the match in lamp, and
                // the command that taps it is returned.
                Func<MiniGameLampsLampScript.LampType, string> tap = type =>
                {
                    MiniGameLampsLampScript lamp = null;
                    Play(game, 60, TapBurnedLamp, () => (lamp = UnityEngine.Object.FindObjectsOfType<MiniGameLampsLampScript>()
                        .FirstOrDefault(l => l.lampType == type && Mathf.Abs(l.transform.position.x) < 4)) != null);
                    return "tap " + F(lamp.transform.position.x) + " " + F(lamp.transform.position.y);
                };
                game.Run(tap(MiniGameLampsLampScript.LampType.normal));
                // One normal lamp tap leaves the health bar at 0.75.
                Assert.Equal(0.75f, game.Get<Image>("healthBarContentImage").fillAmount, 2);
                game.Run(tap(MiniGameLampsLampScript.LampType.speedUp));
                // After the speedUp lamp, either wire 0 or wire 1 must run at speed 2.5.
                Assert.Contains(2.5f, new[] { manager.GetCurWireSpeed(0), manager.GetCurWireSpeed(1) });
                // A cracked lamp ends the game at once: the result panel shows, countGameOver is 1
                // and time is paused.
                game.Run(tap(MiniGameLampsLampScript.LampType.cracked));
                Assert.True(Game.Find("normalResultPanelGameObject") != null);
                Assert.Equal(1, GameStateScript.countGameOver);
                Assert.Equal(0f, Time.timeScale);
            }
        }

        [Fact]
        public void MissedBurnedLampsEmptyTheHealthAndMenuPlayPaysTheRecord()
        {
            Dictionary<string, object> save = new Dictionary<string, object> { ["isMiniGameLampsOpened"] = 1, ["helpInfoDisplayed[4]"] = 1 };
            using (Game game = new Game(save).Run("click miniGameMenuButton", "wait 4", "click lampsButton", "wait 4"))
            {
                // Entering from the menu with this save shows no panelTou.
                Assert.True(Game.Find("panelTou") == null);
                // Six points are added directly; no tap follows, so missed burned lamps drain the
                // health until the record panel appears, within 120 seconds.
                for (int i = 0; i < 6; i++)
                {
                    MiniGameLampsManagerScript.instance.AddScore();
                }
                Play(game, 120, () => null, () => Game.Find("recordResultPanelGameObject") != null);
                // The record text and Gem both come to the 6 points added.
                Assert.Equal("6", game.Get<Text>("scoreText").text);
                Assert.Equal(6, PlayerPrefs.GetInt("Gem"));
                // recordVideoButton closes the record panel and clears gameOvered.
                game.Run("click recordVideoButton", "wait 1");
                Assert.True(Game.Find("recordResultPanelGameObject") == null);
                Assert.False(MiniGameLampsManagerScript.instance.gameOvered);
            }
        }

        static string[] Saw(int goals)
        {
            // One swipe is a press at x -4, then 15 moves from -3.5 to 3.5 in steps of 0.5, then a
            // release: 17 commands in all. Because 0.5 is exact in binary, the last move lands on
            // 3.5.
            List<string> commands = new List<string> { "press -4 0" };
            for (float x = -3.5f; x <= 3.5f; x += 0.5f)
            {
                commands.Add("move " + F(x) + " 0");
            }
            commands.Add("release");
            return commands.ToArray();
        }

        [Fact]
        public void SawingThreeItemsSolvesTheCarpentryGame()
        {
            using (Game game = Game.At("MiniGameCaroetry"))
            {
                // Sawing the first item shows complateGameObject.
                game.Run(Saw(3));
                Assert.True(Game.Find("complateGameObject") != null);
                game.Run("wait 3");
                game.Run(Saw(4));
                game.Run("wait 3");
                // After the three-second pauses, the second item still leaves the game unsolved;
                // only the third solves it and, 4 seconds later, returns to Carpentry.
                Assert.False(GameStateScript.isMiniGameCaroetrySolved);
                game.Run(Saw(5));
                Assert.True(GameStateScript.isMiniGameCaroetrySolved);
                game.Run("wait 4");
                Assert.Equal("Carpentry", game.Scene);
            }
        }

        [Fact]
        public void EightSecondsOnTheEdgesFailsAndRestartsTheItem()
        {
            using (Game game = Game.At("MiniGameCaroetry"))
            {
                // Starts at -4 and holds the press at (-3, 1): 7.5 seconds there is not yet a
                // failure, but 8.1 seconds is.
                game.Run("press -4 0", "move -3 1", "wait 7.5");
                Assert.True(Game.Find("gameOverPanelGameObject") == null);
                game.Run("wait 0.6", "release");
                Assert.True(Game.Find("gameOverPanelGameObject") != null);
                Assert.Equal(0f, Time.timeScale);
                // This game-over panel offers a restart but no gameOverHomeButton.
                Assert.True(Game.Find("gameOverHomeButton") == null);
                // Restart resumes time, refills health and puts MiniGameCarpetryArreScript back at
                // x -4.
                game.Run("click gameOverRestartButton", "wait 0.1");
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(1f, game.Get<Image>("healthBarContentImage").fillAmount, 2);
                Assert.Equal(-4f, Game.Find("MiniGameCarpetryArreScript").transform.position.x, 2);
            }
        }

        [Fact]
        public void CarpentryFromTheMenuPaysOnceForANewItem()
        {
            // With level 1 saved as the highest opened and caroetryLevel1Untagged set, the first
            // cut of level 1 pays 200 Gem and raises the highest opened level to 2.
            Dictionary<string, object> save = new Dictionary<string, object> { ["maxLevelOpenedInMiniGameCaroetry"] = 1, ["caroetryLevel1Untagged"] = 1 };
            using (Game game = new Game(save).Run("click miniGameMenuButton", "wait 4", "click careotryButton", "wait 4", "click caroetryLevel1", "wait 4"))
            {
                game.Run(Saw(4));
                Assert.True(Game.Find("successResultPanelGameObject") != null);
                Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
                Assert.Equal(2, GameStateScript.maxLevelOpenedInMiniGameCaroetry);
                // Sawing the same level again after successRestartButton leaves Gem at 200, so the
                // item pays only once.
                game.Run("click successRestartButton", "wait 0.1");
                game.Run(Saw(4));
                Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
            }
        }

        // Holds the saw down when a cut point that is not iron is about to pass under it, and lets go after the cut.
        static Func<string> Sawyer(Game game)
        {
            // held and heldFrames live in the closure, so each call to Sawyer makes its own
            // independent player.
            bool held = false;
            int heldFrames = 0;
            return () =>
            {
                Saw saw = UnityEngine.Object.FindObjectOfType<Saw>();
                if (held)
                {
                    heldFrames++;
                    // Releases once the saw has a truck set or after 101 held frames, so a press
                    // that never reaches a truck does not stay down.
                    if (saw.truck != null || heldFrames > 100)
                    {
                        held = false;
                        return "release";
                    }
                    return null;
                }
                // No new cut starts until the saw's local y is back at 1.99 or more.
                if (saw.transform.localPosition.y < 1.99f)
                {
                    return null;
                }
                float sawZ = saw.transform.position.z;
                // next is the nearest cut point more than 0.1 below the saw in z, the one with the
                // largest z among them.
                Cutpoint next = UnityEngine.Object.FindObjectsOfType<Cutpoint>()
                    .Where(c => c.transform.position.z < sawZ - 0.1f)
                    .OrderByDescending(c => c.transform.position.z).FirstOrDefault();
                // Presses only for non-iron points whose distance over TruckSpeed is below 0.12,
                // e.g. sawZ 1.0, a point at 0.7 and TruckSpeed 3 give 0.1 and a press, while
                // TruckSpeed 2 gives 0.15 and a wait.
                if (next != null && next.type != PointType.iron && (sawZ - next.transform.position.z) / GameManager.instance.TruckSpeed < 0.12f)
                {
                    held = true;
                    heldFrames = 0;
                    return "press 0 0";
                }
                return null;
            };
        }

        [Fact]
        public void CutTimberStoryReachesFifteenPoints()
        {
            using (Game game = Game.At("MiniGameCutTimber"))
            {
                Assert.True(Game.Find("helpPanel") != null);
                game.Run("click helpPanelButton");
                Func<string> sawyer = Sawyer(game);
                // lastSawY starts at 2, so the first frame is measured from there; the largest
                // change in saw y between frames must stay under 0.5.
                float lastSawY = 2;
                float longestSawStep = 0;
                Play(game, 120, () =>
                {
                    float sawY = UnityEngine.Object.FindObjectOfType<Saw>().transform.position.y;
                    longestSawStep = Math.Max(longestSawStep, Math.Abs(sawY - lastSawY));
                    lastSawY = sawY;
                    return sawyer();
                }, () => GameStateScript.isMiniGameCutTimberSolved);
                Assert.True(longestSawStep < 0.5f);
                Assert.True(GameStateScript.isMiniGameCutTimberSolved);
                // Solving needs an ingame score of at least 15; releasing and waiting 7 seconds
                // leads to OutCarpentry.
                Assert.True(GameManager.instance.ingameScore >= 15);
                game.Run("release", "wait 7");
                Assert.Equal("OutCarpentry", game.Scene);
            }
        }

        [Fact]
        public void SawingIntoTheTrunkBreaksTheSawAndTenIdleSecondsEndTheGame()
        {
            using (Game game = Game.At("MiniGameCutTimber"))
            {
                game.Run("click helpPanelButton");
                // Waits up to 20 seconds, with no input, for a truck whose position is above z 0.8
                // while its endPoint is below -0.8, then presses into it.
                Play(game, 20, () => null, () => UnityEngine.Object.FindObjectsOfType<TruckConroller>().Any(t => t.transform.position.z > 0.8f && t.endPoint.position.z < -0.8f));
                game.Run("press 0 0", "wait 1.5");
                // Sawing into the trunk shows sawBroken and the game-over panel, and counts one
                // game over.
                Assert.True(Game.Find("sawBroken") != null);
                Assert.True(Game.Find("normalGameOvertPanelGameObject") != null);
                Assert.Equal(1, GameStateScript.countGameOverCut);
            }
            using (Game game = Game.At("MiniGameCutTimber"))
            {
                // This session gives no input at all: the game is still running after 8 seconds
                // and over by 11, with time paused.
                game.Run("click helpPanelButton", "wait 8");
                Assert.True(Game.Find("normalGameOvertPanelGameObject") == null);
                game.Run("wait 3");
                Assert.True(Game.Find("normalGameOvertPanelGameObject") != null);
                Assert.Equal(0f, Time.timeScale);
            }
            Dictionary<string, object> save = new Dictionary<string, object> { ["isMiniGameCutTimberOpened"] = 1, ["helpInfoDisplayed[4]"] = 1 };
            // From the menu, 11 idle seconds bring up the record panel; the video closes it, and a
            // second idle end is expected to bring countGameOverCut to 2.
            using (Game game = new Game(save).Run("click miniGameMenuButton", "wait 4", "click cutTimberButton", "wait 4", "click helpPanelButton", "wait 11"))
            {
                game.Run("click recordVideoButton", "wait 1");
                Assert.True(Game.Find("recordResultPanelGameObject") == null);
                game.Run("wait 11");
                Assert.True(Game.Find("recordResultPanelGameObject") != null);
                Assert.Equal(2, GameStateScript.countGameOverCut);
            }
        }

        [Fact]
        public void CutTimberFromTheMenuPaysTheRecordAndAnIronPointBreaksTheSaw()
        {
            Dictionary<string, object> save = new Dictionary<string, object> { ["isMiniGameCutTimberOpened"] = 1, ["helpInfoDisplayed[4]"] = 1 };
            using (Game game = new Game(save).Run("click miniGameMenuButton", "wait 4", "click cutTimberButton", "wait 4", "click helpPanelButton"))
            {
                // Saws with Sawyer until the score reaches 4 and keeps that score for the record
                // checks.
                Play(game, 60, Sawyer(game), () => GameManager.instance.ingameScore >= 4);
                int score = GameManager.instance.ingameScore;
                // Replaces the cut point list with four references to cutPoints[3].
                TrunkManager.instance.cutPoints = new[] { TrunkManager.instance.cutPoints[3], TrunkManager.instance.cutPoints[3], TrunkManager.instance.cutPoints[3], TrunkManager.instance.cutPoints[3] };
                game.Run("release", "wait 1");
                // Waits up to 30 seconds for an iron cut point less than 0.24 below the saw in z,
                // then presses into it.
                Play(game, 30, () => null, () =>
                {
                    float sawZ = UnityEngine.Object.FindObjectOfType<Saw>().transform.position.z;
                    return UnityEngine.Object.FindObjectsOfType<Cutpoint>().Any(c => c.type == PointType.iron && c.transform.position.z < sawZ && sawZ - c.transform.position.z < 0.24f);
                });
                game.Run("press 0 0", "wait 1.5");
                // The broken saw ends the run with a record equal to the score kept before, which
                // is also paid as Gem and stored as the best score.
                Assert.True(Game.Find("sawBroken") != null);
                Assert.True(Game.Find("recordResultPanelGameObject") != null);
                Assert.Equal(score.ToString(), game.Get<Text>("recordScoreText").text);
                Assert.Equal(score, PlayerPrefs.GetInt("Gem"));
                Assert.Equal(score, GameStateScript.maxMiniGameCutTimberScore);
            }
        }

        static string[] Drag(string button, float x, float y)
        {
            // E.g. Drag("khakButton", 3, 1) gives click khakButton, press 0 0, move 3.00 1.00,
            // release and wait 0.1.
            return new[] { "click " + button, "press 0 0", "move " + F(x) + " " + F(y), "release", "wait 0.1" };
        }

        [Fact]
        public void PlantingPotSoilFertilizerThenEveryHoleGrows()
        {
            float[][] holes = { new[] { -4.5f, 1f }, new[] { -3f, 1f }, new[] { -4.5f, 2.5f }, new[] { -3f, 2.5f } };
            using (Game game = Game.At("MiniGamePlanting"))
            {
                // Three items dragged to (3, 1) bring curItemWantState to 3 and leave goldanButton
                // unclickable.
                game.Run(Drag("goldanButton", 3, 1));
                game.Run(Drag("khakButton", 3, 1));
                game.Run(Drag("koodButton", 3, 1));
                Assert.Equal(3, MiniGamePlantingManagerScript.instance.curItemWantState);
                Assert.False(Game.Clickable("goldanButton"));
                // A bazrButton press on the first hole before any bilButton work leaves chale0 at
                // state 0.
                game.Run("click bazrButton", "press -4.5 1", "wait 0.5", "release");
                Assert.Equal(0, Game.Find("chale0").GetComponent<MiniGamePlantingChaleScript>().curState);

                // Tools go bilButton, bazrButton, bilButton, abPashButton; each hole is held 2.2
                // seconds for bilButton, 8.4 for abPashButton and 0.1 for bazrButton, with one
                // release after all four holes.
                foreach (string tool in new[] { "bilButton", "bazrButton", "bilButton", "abPashButton" })
                {
                    game.Run("click " + tool);
                    foreach (float[] hole in holes)
                    {
                        game.Run("press " + F(hole[0]) + " " + F(hole[1]), "wait " + (tool == "abPashButton" ? "8.4" : tool == "bilButton" ? "2.2" : "0.1"));
                    }
                    game.Run("release");
                }
                // 1.5 seconds later the game is solved, and 6 more seconds lead to ObnezoRoom.
                game.Run("wait 1.5");
                Assert.True(GameStateScript.isMiniGamePlantingSolved);
                game.Run("wait 6");
                Assert.Equal("ObnezoRoom", game.Scene);
            }
        }
    }
}
