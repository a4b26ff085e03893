/*
 * Exercises the endless runner and its tutorial: the chase of the thief, jump and slide input from
 * keys and swipes, obstacle collisions, projectile cleanup and the boost. Tests advance time in
 * small waits inside bounded loops that stop early on a log line, a kill count or a scene change.
 * A case that never reaches its condition therefore ends after a fixed number of steps. State is
 * read from the runner's static instances and from log lines counted with Count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class RunnerTests
    {
        [Fact]
        public void CatchingTheThiefThreeTimesEndsTheChaseInSchoolHall()
        {
            using (Game game = Game.At("MiniGameRunnerTutorial"))
            {
                // After the tutorial's 6 s intro, Next loads the real runner, where neither
                // restart button is clickable at first.
                game.Run("wait 6", "click nextButton", "wait 4");
                Assert.Equal("MiniGameRunner", game.Scene);
                Assert.False(Game.Clickable("gamveOverRestartButton"));
                Assert.False(Game.Clickable("recordRestartButton"));
                // Waits in 2 s steps, for at most 80 s, until the scene changes.
                for (int i = 0; i < 40 && game.Scene == "MiniGameRunner"; i++)
                {
                    game.Run("wait 2");
                }
                // Each catch logs both a kill line and a death line for Controller_Health. Three
                // catches end the chase, set the solved and opened flags, and load SchoolHall.
                Assert.True(game.Count("Killig [Controller_Health]") >= 3);
                Assert.True(game.Count("I Dead [Controller_Health]") >= 3);
                Assert.True(GameStateScript.isMiniGameRunnerSolved);
                Assert.True(GameStateScript.isMiniGameRunnerOpened);
                Assert.Equal("SchoolHall", game.Scene);
            }
        }

        [Fact]
        public void JumpsOnlyFromTheGround()
        {
            using (Game game = Game.At("MiniGameRunnerTutorial"))
            {
                // In the tutorial, a second UpArrow 0.1 s after the first is ignored while
                // airborne, so Jump fires once. DownArrow fires Slide once.
                game.Run("key UpArrow", "wait 0.1", "key UpArrow", "key DownArrow");
                Assert.Equal(1, game.Count("MiniGameRunnderObnezoDozdScript: trigger Jump"));
                Assert.Equal(1, game.Count("MiniGameRunnderObnezoDozdScript: trigger Slide"));
            }
            using (Game game = Game.At("MiniGameRunner"))
            {
                // A swipe is a press, a move and a release. An upward swipe of 2 units lifts the
                // player above y = 1.
                game.Run("press 0 0", "move 0 2", "wait 0.3", "release");
                Transform player = Game.Find("Controller_Player").transform;
                Assert.True(player.position.y > 1);
                // A second upward swipe while still in the air must not play the jump again, so
                // its count stays 1. After 2 s back on the ground, a downward swipe plays the
                // slide.
                game.Run("press 0 2", "move 0 4", "wait 0.3", "release", "wait 0.1");
                Assert.Equal(1, game.Count("Controller_Player: play Mahdiar_Jump"));
                game.Run("wait 2", "press 0 2", "move 0 0", "wait 0.3", "release");
                Assert.True(game.Printed("Controller_Player: play Mahdiar_Slide"));
            }
        }

        [Fact]
        public void AnObstacleThatIsNotDodgedInTheTutorialHitsObnezo()
        {
            using (Game game = Game.At("MiniGameRunnerTutorial"))
            {
                Collider2D obnezo = game.Get<Collider2D>("MiniGameRunnderObnezoDozdScript");
                Collider2D mane = UnityEngine.Object.FindObjectOfType<MiniGameRunnerManeScript>().GetComponent<Collider2D>();
                // Steps 20 ms at a time, for up to 20 s, until the obstacle is destroyed. Unity's
                // object truth test on mane turns false at that point. Its bounds must then
                // overlap Obnezo's.
                for (int i = 0; i < 1000 && mane; i++)
                {
                    game.Run("wait 0.02");
                }
                Assert.True(mane.bounds.Intersects(obnezo.bounds));
            }
        }

        [Fact]
        public void TheThiefDiesAfterTwoSecondsOfContactOrWhenLeftBehindAndIsRebornAhead()
        {
            using (Game game = Game.At("MiniGameRunner"))
            {
                Transform thief = Game.Find("Controller_Health").transform;
                Transform player = Game.Find("Controller_Player").transform;
                // First waits, for up to 6 s, for the first kill log line, which marks the start
                // of contact.
                for (int i = 0; i < 300 && !game.Printed("Killig [Controller_Health]"); i++)
                {
                    game.Run("wait 0.02");
                }
                // For the next 1.9 s (95 steps of 20 ms) the thief stays 0.9 to 1.05 units ahead
                // and alive. Another 0.3 s passes two seconds of contact and counts the kill.
                for (int i = 0; i < 95; i++)
                {
                    game.Run("wait 0.02");
                    Assert.InRange(thief.position.x - player.position.x, 0.9f, 1.05f);
                }
                Assert.False(thief.GetComponent<Controller_Health>().Dead);
                game.Run("wait 0.3");
                Assert.Equal(1, Manager_HUD.Instance.EnemyKills);
                // One second after the kill, the thief is reborn more than 25 units ahead of the
                // player.
                game.Run("wait 1");
                Assert.True(thief.position.x > player.position.x + 25);

                // With the thief stopped, the player closes to within 5 units and then jumps past,
                // leaving the thief behind. That death is the second kill, after which the thief
                // is reborn more than 7 units away and the HUD shows "2".
                thief.GetComponent<Controller_Move>().RunSpeed = 0;
                for (int i = 0; i < 500 && thief.position.x - player.position.x > 5; i++)
                {
                    game.Run("wait 0.02");
                }
                game.Run("press 0 0", "move 0 2", "wait 0.2", "release");
                for (int i = 0; i < 500 && Manager_HUD.Instance.EnemyKills < 2; i++)
                {
                    game.Run("wait 0.02");
                }
                Assert.Equal(2, Manager_HUD.Instance.EnemyKills);
                Assert.True(Manager_Gameplay.Instance.DistanceBetweenPlayerAndEnemy > 7);
                Assert.Equal("2", game.Get<Text>("TextEnemyKills").text);
            }
        }

        [Fact]
        public void AShotIsKeptWhenItsAutoDestroyIsOffOrItsWaitIsMinusOne()
        {
            using (Game game = Game.At("MiniGameRunner"))
            {
                // The projectile prefab's AutoDestroy settings are changed before each shot, and
                // each clone carries the settings in force when it is fired. The first shot has
                // AutomaticDestroy off and the second has a DestroyWait of -1, and both clones
                // must still exist at the end.
                AutoDestroy shot = game.Get<Controller_Player_Gun>("gunButton").Projectile.GetComponent<AutoDestroy>();
                shot.AutomaticDestroy = false;
                game.Run("wait 4.5", "click gunButton");
                shot.AutomaticDestroy = true;
                shot.DestroyWait = -1;
                game.Run("wait 6", "click gunButton", "wait 4");
                Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AutoDestroy>().Count(a => a.name == "playerProjectile(Clone)"));
            }
        }

        [Fact]
        public void TheBoostChargesThenSpeedsThePlayerUntilItIsSpent()
        {
            using (Game game = Game.At("MiniGameRunner"))
            {
                // A click before the boost has charged leaves the speed unchanged.
                float speed = Controller_Player.Instance.RunSpeed;
                game.Run("click boostButton");
                Assert.Equal(speed, Controller_Player.Instance.RunSpeed);
                // After 5.2 s the fill reaches 1. A click then adds 3 to RunSpeed and switches to
                // the Mahdiar_Morgh state, and 1.2 s later the speed is back and the boost is
                // spent.
                game.Run("wait 5.2");
                Assert.True(game.Get<Image>("boostImage").fillAmount >= 1);
                game.Run("click boostButton");
                Assert.Equal(speed + 3, Controller_Player.Instance.RunSpeed);
                Assert.Equal(Controller_Player.MahdiarStateEnum.Mahdiar_Morgh, Controller_Player.Instance.MahdiarStateState);
                game.Run("wait 1.2");
                Assert.Equal(speed, Controller_Player.Instance.RunSpeed);
                Assert.False(Game.Find("boostButton").GetComponent<Controller_Boost>().BoostAviable);
            }
        }
    }
}
