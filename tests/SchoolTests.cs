/*
 * Walks through the school story scenes: moving Obnezo by tapping, the teacher dialogs that gate
 * doors, the hall and classroom flows, the classroom sorting game and election, the school targets
 * and the store hidden-object game. Most tests start with Game.At and a list of flag names. They
 * then check which buttons exist or are clickable, because each scene shows or hides its targets
 * from GameStateScript flags. Long waits cover voice lines and cinematics. Paired waits just
 * before and just after a timeout pin down when a flag is set or a scene changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SchoolTests
    {
        /// <summary>
        /// Looks Obnezo up on every access, so the value follows the object in the current scene.
        /// </summary>
        static Vector3 ObnezoAt { get { return Game.Find("Obnezo").transform.position; } }

        [Fact]
        public void TapWalksObnezoThereAndWallsStopHimAndHisPlaceIsKept()
        {
            using (Game game = Game.At("NamazKhane"))
            {
                // A tap at x = 2 brings him there within 2 s, to within 0.6 units, and logs the
                // walk animator flag.
                game.Run("tap 2 0", "wait 2");
                Assert.InRange(ObnezoAt.x, 1.4f, 2.6f);
                Assert.True(game.Printed("[animator] Obnezo: isInWalk = True"));

                // A tap far to the left at x = -20 is stopped by a wall, so after 12 s he stands
                // between -8.5 and -7.
                game.Run("tap -20 0", "wait 12");
                Assert.InRange(ObnezoAt.x, -8.5f, -7f);

                // Setting the flag opens the hall door. The position kept for NamazKhane, between
                // -6.6 and -5.4, is not the wall spot where he was standing before the door was
                // clicked.
                GameStateScript.isTalkedWithTeacher = true;
                game.Run("wait 0.1", "click NamanzKhaneSchoolHallScript", "wait 6", "tap 3 0", "wait 3");
                Assert.Equal("SchoolHall", game.Scene);
                Assert.InRange(GameStateScript.obnezoLastPositions["NamazKhane"].x, -6.6f, -5.4f);
            }
        }

        [Fact]
        public void PrayerRoomTeacherTalksThenTheHallDoorOpens()
        {
            using (Game game = Game.At("NamazKhane"))
            {
                // The hall door stays unclickable until the teacher has talked. Clicking the
                // teacher starts the first voice line within 3 s.
                Assert.False(Game.Clickable("NamanzKhaneSchoolHallScript"));
                game.Run("click PrayerRoomTeacherButtonScript", "wait 3");
                Assert.True(game.Printed("[sound] weLostMoneyPart1AudioSource"));
                // The talk ends between 31 and 35 s, setting isTalkedWithTeacher, after which the
                // door leads to SchoolHall.
                game.Run("click NamanzKhaneSchoolHallScript", "wait 31");
                Assert.False(GameStateScript.isTalkedWithTeacher);
                game.Run("wait 4");
                Assert.True(GameStateScript.isTalkedWithTeacher);
                game.Run("click NamanzKhaneSchoolHallScript", "wait 10");
                Assert.Equal("SchoolHall", game.Scene);
            }
        }

        [Fact]
        public void SchoolHallDoorsFollowTheFlags()
        {
            using (Game game = Game.At("SchoolHall", "isTalkedWithTeacher"))
            {
                // With only isTalkedWithTeacher set, the class door is absent, the teacher's
                // greeting does not play, and the school door leads to School.
                Assert.True(Game.Find("SchoolHallClassButtonScript") == null);
                Assert.False(game.Printed("HeyObnezoTalkingPart1"));
                game.Run("click SchoolHallSchoolButtonScript", "wait 7");
                Assert.Equal("School", game.Scene);
            }
            using (Game game = Game.At("SchoolHall", "isTalkedWithTeacher", "isTalkedWithHamkelasiInSchool"))
            {
                // Having talked with the classmate at school opens the class door to the classroom
                // game.
                game.Run("click SchoolHallClassButtonScript", "wait 7");
                Assert.Equal("MiniGameClassRoom", game.Scene);
            }
            using (Game game = Game.At("SchoolHall", "isBagWatched"))
            {
                // With the bag watched, the teacher's greeting plays at load and blocks the school
                // door.
                Assert.False(Game.Clickable("SchoolHallSchoolButtonScript"));
                Assert.True(game.Printed("[animator] teacherAnimator: trigger HeyObnezoTalkingPart1"));
                // Clearing Output keeps the first greeting out of the check below. After 13 s the
                // flag is set and SchoolHall reloads without repeating the greeting, and with the
                // door open.
                game.Output.Clear();
                game.Run("wait 13");
                Assert.True(GameStateScript.isTalkedWithTeacherInSchoolHall);
                Assert.True(game.Printed("[scene] SchoolHall"));
                Assert.False(game.Printed("HeyObnezoTalkingPart1"));
                Assert.True(Game.Clickable("SchoolHallSchoolButtonScript"));
            }
        }

        [Fact]
        public void ClassRoomCinematicTeacherTalksThenBackToSchoolHall()
        {
            using (Game game = Game.At("ClassRoomCinematic", "isBagWatched"))
            {
                // The cinematic plays the same greeting. At 7 s the flag is still unset, and by 13
                // s it is set and the scene is back in SchoolHall with the school door open.
                game.Run("wait 7");
                Assert.False(GameStateScript.isTalkedWithTeacherInSchoolHall);
                Assert.True(game.Printed("[animator] teacherAnimator: trigger HeyObnezoTalkingPart1"));
                game.Run("wait 6");
                Assert.True(GameStateScript.isTalkedWithTeacherInSchoolHall);
                Assert.Equal("SchoolHall", game.Scene);
                Assert.True(Game.Clickable("SchoolHallSchoolButtonScript"));
            }
        }

        [Fact]
        public void SortingEveryItemSolvesTheClassRoomGame()
        {
            using (Game game = Game.At("MiniGameClassRoom"))
            {
                // Three of the four items sorted leave the game unsolved, though the first sorted
                // marker is fully opaque. The fourth tap solves it, and 7 s later the scene is
                // ClassRoom.
                game.Run("tap -4.5 0", "tap -1.5 0", "tap 1.5 0", "wait 2");
                Assert.False(GameStateScript.isMiniGameClassRoomSolved);
                Assert.Equal(1f, Game.Find("sorted0").GetComponent<SpriteRenderer>().color.a, 2);
                game.Run("tap 4.5 0", "wait 1");
                Assert.True(GameStateScript.isMiniGameClassRoomSolved);
                game.Run("wait 6");
                Assert.Equal("ClassRoom", game.Scene);
            }
        }

        [Fact]
        public void ElectionYesShowsTheBagsAndFinishGoesToTheCinematic()
        {
            using (Game game = Game.At("ClassRoom", "isMiniGameClassRoomSolved"))
            {
                // Yes and then No on the election set isBagWatched and show the bags. The finish
                // button appears only once all three bags are opened, and Finish loads
                // ClassRoomCinematic.
                game.Run("click yesButton", "wait 0.5", "click noButton", "wait 2");
                Assert.True(GameStateScript.isBagWatched);
                Assert.True(Game.Find("bagsUICanvasGameObject") != null);
                game.Run("click greenBagButton", "click greenBagOpenButton", "click blueBagButton", "click blueBagOpenButton", "click redBagButton");
                Assert.True(Game.Find("finishButton") == null);
                game.Run("click redBagOpenButton", "click finishButton", "wait 4");
                Assert.Equal("ClassRoomCinematic", game.Scene);
            }
        }

        [Fact]
        public void ClassRoomDoorLeadsToTheRunnerBeforeTheBagsAndToTheHallAfter()
        {
            using (Game game = Game.At("ClassRoom", "isMiniGameClassRoomSolved"))
            {
                // Before the bags are watched, the door plays a voice line and leads to the runner
                // tutorial. Afterwards it leads to SchoolHall.
                game.Run("click noButton", "click ClassRoomDoorButtonScript", "wait 4");
                Assert.True(game.Printed("[sound] ifIFoundHimPart1AudioSource"));
                game.Run("wait 20");
                Assert.True(game.Printed("[scene] MiniGameRunnerTutorial"));
            }
            using (Game game = Game.At("ClassRoom", "isMiniGameClassRoomSolved", "isBagWatched"))
            {
                game.Run("click noButton", "click ClassRoomDoorButtonScript", "wait 8");
                Assert.Equal("SchoolHall", game.Scene);
            }
        }

        [Fact]
        public void SchoolTargetsAppearAsTheirFlagsSay()
        {
            using (Game game = Game.At("School", "isMiniGameClassRoomSolved"))
            {
                // With the classroom game solved, the teacher and classmate are clickable but the
                // store and home targets are not, and the normal background shows.
                Assert.True(Game.Clickable("SchoolTeacherButtonScript"));
                Assert.True(Game.Clickable("SchoolHamkelasiButtonScript"));
                Assert.False(Game.Clickable("SchoolMiniGameSchoolStoreHiddenObjectButtonScript"));
                Assert.False(Game.Clickable("SchoolHomeButtonScript"));
                Assert.True(Game.Find("normalBackgroundGameObject") != null);
                // Talking with the teacher for 17 s sets isTalkedWithTeacherInSchool and opens the
                // store game.
                game.Run("click SchoolTeacherButtonScript", "wait 17");
                Assert.True(GameStateScript.isTalkedWithTeacherInSchool);
                Assert.True(Game.Clickable("SchoolMiniGameSchoolStoreHiddenObjectButtonScript"));
                game.Run("click SchoolMiniGameSchoolStoreHiddenObjectButtonScript", "wait 8");
                Assert.Equal("MiniGameSchoolStoreHiddenObject", game.Scene);
            }
            using (Game game = Game.At("School", "isTalkedWithHamkelasiInSchool", "isMiniGameSchoolStoreHiddenObjectSolved", "isTalkedWithCarpenter", "isGoToSchoolWithBus", "isTalkedWithTeacherInSchool2"))
            {
                // Late in the story, the classmate and first teacher are gone and the electric and
                // lamp games are open. The second teacher dialog is closed because it has already
                // been held, and the sunset background and later characters appear.
                Assert.True(Game.Find("SchoolHamkelasiButtonScript") == null);
                Assert.True(Game.Find("SchoolTeacherButtonScript") == null);
                Assert.True(Game.Clickable("SchoolMiniGameElectricButtonScript"));
                Assert.True(Game.Clickable("SchoolMiniGameLampsButtonScript"));
                Assert.False(Game.Clickable("SchoolTeacherButton2Script"));
                Assert.True(Game.Find("sunsetBackgroundGameObject") != null);
                Assert.True(Game.Find("hamkelasi1GameObject") != null);
                Assert.True(Game.Find("SchoolHamkelasiAndTeacherBeforMiniGameElectricScript") != null);
            }
            using (Game game = Game.At("School", "isTalkedWithTeacherInSchoolHall"))
            {
                // isTalkedWithTeacherInSchoolHall alone opens the home door, which loads OutHome.
                // The later characters do not appear yet.
                Assert.True(Game.Clickable("SchoolHomeButtonScript"));
                Assert.True(Game.Find("SchoolHamkelasiAndTeacherBeforMiniGameElectricScript") == null);
                game.Run("click SchoolHomeButtonScript", "wait 8");
                Assert.True(game.Printed("[scene] OutHome"));
            }
        }

        [Fact]
        public void SchoolTeacherSecondDialogAfterTheBusRide()
        {
            using (Game game = Game.At("School", "isGoToSchoolWithBus"))
            {
                // After the bus ride, the second teacher dialog plays a money line within 12 s
                // with the money object already gone. Twenty more seconds set
                // isTalkedWithTeacherInSchool2.
                game.Run("click SchoolTeacherButton2Script", "wait 12");
                Assert.True(game.Printed("[sound] iCanCollectSomeMoney1"));
                Assert.True(Game.Find("moneyGameObject") == null);
                game.Run("wait 20");
                Assert.True(GameStateScript.isTalkedWithTeacherInSchool2);
            }
        }

        [Fact]
        public void SchoolStoreHiddenObjectsCountAndSolve()
        {
            using (Game game = Game.At("MiniGameSchoolStoreHiddenObject"))
            {
                Assert.Equal("0/4", game.Get<Text>("counterText").text);
                // Tapping the same object twice counts once, so four taps reach 3/4. The fifth
                // object solves the game after about 3 s, and 4 s more returns to School.
                game.Run("tap -6 -1", "tap -6 -1", "tap -2 1", "tap 2 -1");
                Assert.Equal("3/4", game.Get<Text>("counterText").text);
                game.Run("tap 6 1", "wait 3.2");
                Assert.True(GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved);
                game.Run("wait 4");
                Assert.Equal("School", game.Scene);
            }
        }
    }
}
