/*
 * Holds the story and mini-game progress as static fields, so any script can read or set them
 * without a reference and they outlive scene loads within one run. The fields cover story-step
 * flags, per-mini-game unlock levels, best scores and open flags, game-over counters, level-select
 * requests, and the lastObnezoSceneName and obnezoLastPositions records. Nothing here writes these
 * fields to disk; only isMute goes through PlayerPrefs, so the rest start again from their initial
 * values on each launch.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameStateScript : MonoBehaviour
{
    public static bool isTalkedWithHamkelasiInSchool = false;
    public static bool isMiniGameClassRoomSolved = false;
    public static bool isTalkedWithTeacher = false;
    public static bool isBagWatched = false;
    public static bool isTalkedWithTeacherInSchool = false;
    public static bool isTalkedWithTeacherInSchool2 = false;
    public static bool isHiMotherVoicePlayed = false;
    public static bool isMiniGameSchoolStoreHiddenObjectSolved = false;
    public static bool isMiniGamePlantingSolved = false;
    public static bool isMiniGameHomeStoreHiddenObjectSolved = false;
    public static bool isMiniGameElectricSolved = false;
    public static bool isMiniGameCutTimberSolved = false;
    public static bool isOutHomeKoodCatched = false;
    public static bool isOutHomeKhakCatched = false;
    public static bool isTalkedWithFatherPart1 = false;
    public static bool isTalkedWithFatherPart2 = false;
    public static bool isMiniGamePlumberSolved = false;
    public static bool isHamkelasiWalkedInOutCarpentry = false;
    public static bool isTalkedWithHamkelasiInCarpentry = false;
    public static bool isMiniGameCaroetrySolved = false;
    public static bool isMiniGameToolsBoardSolved = false;
    public static bool isTalkedWithCarpenter = false;
    public static bool isTalkedWithMotherPart1 = false;
    public static bool isTalkedWithMotherPart2 = false;
    public static bool isMiniGameEggCollectSolved = false;
    public static bool isGoToSchoolWithHamkelasiHa = false;
    public static bool isMiniGameLampsSolved = false;
    public static bool isHamkelasiWalkedInOutHome = false;
    public static bool isGoToSchoolWithBus = false;
    public static bool isTalkedWithTeacherInSchoolHall = false;
    public static bool isMiniGameRunnerSolved = false;
    public static bool isBasketCatched = false;
    public static bool isChadorCatched = false;
    public static bool isOutHomeElectionElected = false;
    public static bool endStoryBoardWatched = false;
    public static bool isChadorBringed = false;
    public static bool isFromMenu = false; 
    public static bool isInMiniGameFromOutOfGame=false;
    /// <summary>
    /// Nine flags, all false at start.
    /// </summary>
    public static bool[] helpInfoDisplayed = new bool[9];

    /// <summary>
    /// Counters start at 0 and nothing in this file resets them.
    /// </summary>
    public static int countGameOver = 0;
    public static int countGameOverCarpetry = 0;
    public static int countGameOverCut = 0;

    /// <summary>
    /// Highest unlocked level for each level-based mini-game; all start at 0, and the game
    /// manager's OpenGame sets Electric and Plumber to 2 and Caroetry to 1.
    /// </summary>
    public static int maxLevelOpenedInMiniGameElectric = 0;
    public static int maxLevelOpenedInMiniGameCaroetry = 0;
    public static int levelMiniGameElectricWantLoadFromMenu = 0;
    public static int levelMiniGamePlumberWantLoadFromMenu = 0;
    public static int levelMiniGameCaroetryWantLoadFromMenu = 0;
    public static int maxLevelOpenedInMiniGamePlumber = 0;
    public static bool wantElectricLevelPanel = false;
    public static bool wantPlumberLevelPanel = false;
    public static bool wantCaroetryLevelPanel = false;

    /// <summary>
    /// A shared static dictionary keyed by string, so its entries stay across scene loads until
    /// something removes them.
    /// </summary>
    public static Dictionary<string, Vector3> obnezoLastPositions = new Dictionary<string, Vector3>();

    public static int maxMiniGameCutTimberScore = 0;
    public static int maxMiniGameEggCollectScore = 0;
    public static int maxMiniGameLampsScore = 0;
    public static int maxMiniGameRunnerScore = 0;
    public static bool isMiniGameCutTimberOpened = false;
    public static bool isMiniGameEggCollectOpened = false;
    public static bool isMiniGameLampsOpened = false;
    public static bool isMiniGameRunnerOpened = false;
    public static bool showBazik = false;

    /// <summary>
    /// Starts as "BeginStoryBoard" until something records another scene; loadWantSceneName starts
    /// empty.
    /// </summary>
    public static string lastObnezoSceneName = "BeginStoryBoard";
    public static string loadWantSceneName = "";

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    /// <summary>
    /// True only when the saved Sounds value is 1; a missing key reads 0, so it is false on first
    /// run. Setting it writes 1 or 0 at once.
    /// </summary>
    public static bool isMute
    {
        get
        {
            return PlayerPrefs.GetInt("Sounds") == 1;
        }
        set
        {
            PlayerPrefs.SetInt("Sounds", value ? 1 : 0);
        }
    }
}
