/*
 * Keeps the game's progress flags, unlocked levels, best scores and per-scene character positions,
 * all static fields of GameStateScript, in Unity PlayerPrefs across sessions. One instance
 * survives scene changes. It reads every value into GameStateScript once at startup, then writes
 * them all back every five seconds and again when the application quits. Booleans are stored as
 * ints 1 or 0. The position dictionary is flattened into numbered key and X/Y/Z entries.
 * LoadAllStates and SaveAllStates must use matching key strings, so a value renamed in one method
 * has to be renamed in the other too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton component that owns reading and writing GameStateScript's persistent fields; other
/// scripts reach it through the static instance.
/// </summary>
public class SaveAndLoadManagerScript : MonoBehaviour {

    /// <summary>
    /// Set by the first instance whose Start runs; later copies destroy themselves instead of
    /// replacing it.
    /// </summary>
    public static SaveAndLoadManagerScript instance;

    // Use this for initialization
    void Start() {
        // A second manager, for example one placed in a scene that is loaded again, removes its
        // whole GameObject and returns early, so it never loads state or starts its own save loop.
        if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }

        // Keeps this object alive across scene loads so the save timer and quit hook run for the
        // whole session.
        DontDestroyOnLoad(this.gameObject);

        // Loading must come before the first save, or the defaults in GameStateScript would be
        // written over stored progress.
        LoadAllStates();
        // Starts the periodic autosave; each run waits five seconds, saves, then starts the next
        // run.
        StartCoroutine(SaveIEnumerator());
    }

    // Update is called once per frame
    void Update() {

    }



    /// <summary>
    /// Final save on exit so changes made since the last five-second tick are kept.
    /// </summary>
    private void OnApplicationQuit()
    {
        SaveAllStates();
    }

    /// <summary>
    /// Autosave loop: the first save happens five seconds after Start, and later saves follow every
    /// five seconds while the object lives.
    /// </summary>
    IEnumerator SaveIEnumerator()
    {

        yield return new WaitForSeconds(5f);
        SaveAllStates();
        // Starts a fresh coroutine for the next cycle instead of looping inside this one.
        StartCoroutine(SaveIEnumerator());

    }

    /// <summary>
    /// Copies stored values into GameStateScript's static fields. Keys never written fall back to
    /// defaults: false for flags, 0 for numbers, and BeginStoryBoard for the last scene name. A
    /// fresh install therefore loads as a new game.
    /// </summary>
    public void LoadAllStates()
    {
        // A flag reads true only when the stored int is exactly 1. A missing key returns the
        // default 0 and so reads false.
        GameStateScript.isTalkedWithHamkelasiInSchool = (PlayerPrefs.GetInt("isTalkedWithHamkelasiInSchool", 0) == 1);
        GameStateScript.isMiniGameClassRoomSolved = (PlayerPrefs.GetInt("isMiniGameClassRoomSolved", 0) == 1);
        GameStateScript.isTalkedWithTeacher = (PlayerPrefs.GetInt("isTalkedWithTeacher", 0) == 1);
        GameStateScript.isBagWatched = (PlayerPrefs.GetInt("isBagWatched", 0) == 1);
        GameStateScript.isTalkedWithTeacherInSchool = (PlayerPrefs.GetInt("isTalkedWithTeacherInSchool", 0) == 1);
        GameStateScript.isTalkedWithTeacherInSchool2 = (PlayerPrefs.GetInt("isTalkedWithTeacherInSchool2", 0) == 1);
        GameStateScript.isHiMotherVoicePlayed = (PlayerPrefs.GetInt("isHiMotherVoicePlayed", 0) == 1);
        GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved = (PlayerPrefs.GetInt("isMiniGameSchoolStoreHiddenObjectSolved", 0) == 1);
        GameStateScript.isMiniGamePlantingSolved = (PlayerPrefs.GetInt("isMiniGamePlantingSolved", 0) == 1);
        GameStateScript.isMiniGameHomeStoreHiddenObjectSolved = (PlayerPrefs.GetInt("isMiniGameHomeStoreHiddenObjectSolved", 0) == 1);
        GameStateScript.isMiniGameElectricSolved = (PlayerPrefs.GetInt("isMiniGameElectricSolved", 0) == 1);
        GameStateScript.isMiniGameCutTimberSolved = (PlayerPrefs.GetInt("isMiniGameCutTimberSolved", 0) == 1);
        GameStateScript.isOutHomeKoodCatched = (PlayerPrefs.GetInt("isOutHomeKoodCatched", 0) == 1);
        GameStateScript.isOutHomeKhakCatched = (PlayerPrefs.GetInt("isOutHomeKhakCatched", 0) == 1);
        GameStateScript.isTalkedWithFatherPart1 = (PlayerPrefs.GetInt("isTalkedWithFatherPart1", 0) == 1);
        GameStateScript.isTalkedWithFatherPart2 = (PlayerPrefs.GetInt("isTalkedWithFatherPart2", 0) == 1);
        GameStateScript.isMiniGamePlumberSolved = (PlayerPrefs.GetInt("isMiniGamePlumberSolved", 0) == 1);

        // Same 1-means-true conversion. The key strings match the field names and must stay
        // identical to the ones SaveAllStates writes.
        GameStateScript.isHamkelasiWalkedInOutCarpentry = (PlayerPrefs.GetInt("isHamkelasiWalkedInOutCarpentry", 0) == 1);
        GameStateScript.isTalkedWithHamkelasiInCarpentry = (PlayerPrefs.GetInt("isTalkedWithHamkelasiInCarpentry", 0) == 1);
        GameStateScript.isMiniGameCaroetrySolved = (PlayerPrefs.GetInt("isMiniGameCaroetrySolved", 0) == 1);
        GameStateScript.isMiniGameToolsBoardSolved = (PlayerPrefs.GetInt("isMiniGameToolsBoardSolved", 0) == 1);
        GameStateScript.isTalkedWithCarpenter = (PlayerPrefs.GetInt("isTalkedWithCarpenter", 0) == 1);
        GameStateScript.isTalkedWithMotherPart1 = (PlayerPrefs.GetInt("isTalkedWithMotherPart1", 0) == 1);
        GameStateScript.isTalkedWithMotherPart2 = (PlayerPrefs.GetInt("isTalkedWithMotherPart2", 0) == 1);
        GameStateScript.isMiniGameEggCollectSolved = (PlayerPrefs.GetInt("isMiniGameEggCollectSolved", 0) == 1);
        GameStateScript.isGoToSchoolWithHamkelasiHa = (PlayerPrefs.GetInt("isGoToSchoolWithHamkelasiHa", 0) == 1);
        GameStateScript.isMiniGameLampsSolved = (PlayerPrefs.GetInt("isMiniGameLampsSolved", 0) == 1);
        GameStateScript.isHamkelasiWalkedInOutHome = (PlayerPrefs.GetInt("isHamkelasiWalkedInOutHome", 0) == 1);
        GameStateScript.isGoToSchoolWithBus = (PlayerPrefs.GetInt("isGoToSchoolWithBus", 0) == 1);
        GameStateScript.isTalkedWithTeacherInSchoolHall = (PlayerPrefs.GetInt("isTalkedWithTeacherInSchoolHall", 0) == 1);
        GameStateScript.isMiniGameRunnerSolved = (PlayerPrefs.GetInt("isMiniGameRunnerSolved", 0) == 1);
        GameStateScript.isBasketCatched = (PlayerPrefs.GetInt("isBasketCatched", 0) == 1);
        GameStateScript.isChadorCatched = (PlayerPrefs.GetInt("isChadorCatched", 0) == 1);
        GameStateScript.isOutHomeElectionElected = (PlayerPrefs.GetInt("isOutHomeElectionElected", 0) == 1);
        GameStateScript.endStoryBoardWatched = (PlayerPrefs.GetInt("endStoryBoardWatched", 0) == 1);
        GameStateScript.isChadorBringed = (PlayerPrefs.GetInt("isChadorBringed", 0) == 1);
        GameStateScript.isFromMenu = (PlayerPrefs.GetInt("isFromMenu", 0) == 1);
        // The mute setting is loaded with the story flags and follows the same 0/1 rule.
        GameStateScript.isMute = (PlayerPrefs.GetInt("isMute", 0) == 1);

        // Flags that pick which level panel or entry path a mini game uses are restored like the
        // other flags.
        GameStateScript.isInMiniGameFromOutOfGame = (PlayerPrefs.GetInt("isInMiniGameFromOutOfGame", 0) == 1);
        GameStateScript.wantElectricLevelPanel = (PlayerPrefs.GetInt("wantElectricLevelPanel", 0) == 1);
        GameStateScript.wantPlumberLevelPanel = (PlayerPrefs.GetInt("wantPlumberLevelPanel", 0) == 1);
        GameStateScript.wantCaroetryLevelPanel = (PlayerPrefs.GetInt("wantCaroetryLevelPanel", 0) == 1);

        // Indexes 0 through 8 are read, so helpInfoDisplayed must already exist with at least nine
        // elements before this runs. Each element is stored under its own key that spells out the
        // index.
        GameStateScript.helpInfoDisplayed[0] = (PlayerPrefs.GetInt("helpInfoDisplayed[0]", 0) == 1);
        GameStateScript.helpInfoDisplayed[1] = (PlayerPrefs.GetInt("helpInfoDisplayed[1]", 0) == 1);
        GameStateScript.helpInfoDisplayed[2] = (PlayerPrefs.GetInt("helpInfoDisplayed[2]", 0) == 1);
        GameStateScript.helpInfoDisplayed[3] = (PlayerPrefs.GetInt("helpInfoDisplayed[3]", 0) == 1);
        GameStateScript.helpInfoDisplayed[4] = (PlayerPrefs.GetInt("helpInfoDisplayed[4]", 0) == 1);
        GameStateScript.helpInfoDisplayed[5] = (PlayerPrefs.GetInt("helpInfoDisplayed[5]", 0) == 1);
        GameStateScript.helpInfoDisplayed[6] = (PlayerPrefs.GetInt("helpInfoDisplayed[6]", 0) == 1);
        GameStateScript.helpInfoDisplayed[7] = (PlayerPrefs.GetInt("helpInfoDisplayed[7]", 0) == 1);
        GameStateScript.helpInfoDisplayed[8] = (PlayerPrefs.GetInt("helpInfoDisplayed[8]", 0) == 1);

        // Level counters are stored as plain ints, with no conversion. A stored 3 loads as 3, and
        // a missing key loads as 0.
        GameStateScript.maxLevelOpenedInMiniGameElectric = PlayerPrefs.GetInt("maxLevelOpenedInMiniGameElectric", 0);
        GameStateScript.maxLevelOpenedInMiniGameCaroetry = PlayerPrefs.GetInt("maxLevelOpenedInMiniGameCaroetry", 0);

        // Level numbers requested from the menu for the three level-based mini games are restored
        // as stored.
        GameStateScript.levelMiniGameElectricWantLoadFromMenu = PlayerPrefs.GetInt("levelMiniGameElectricWantLoadFromMenu", 0);
        GameStateScript.levelMiniGamePlumberWantLoadFromMenu = PlayerPrefs.GetInt("levelMiniGamePlumberWantLoadFromMenu", 0);
        GameStateScript.levelMiniGameCaroetryWantLoadFromMenu = PlayerPrefs.GetInt("levelMiniGameCaroetryWantLoadFromMenu", 0);

        // The plumber counter uses the same plain int storage as the electric and carpentry
        // counters above.
        GameStateScript.maxLevelOpenedInMiniGamePlumber = PlayerPrefs.GetInt("maxLevelOpenedInMiniGamePlumber", 0);

        // Emptied first so entries from an earlier load do not stay, and so Add below does not
        // meet a key that is already present.
        GameStateScript.obnezoLastPositions.Clear();
        // Reads consecutive indices 0, 1, 2 and so on until a key entry is missing, which
        // GetString reports by returning the isNull default. With keys saved at 0 and 1 and none
        // at 2, two entries are loaded. Any gap ends the loop, so later indices are not read.
        for (int i = 0; !PlayerPrefs.GetString("obnezoLastPositionsKey" + i, "isNull").Equals("isNull"); i++)
        {
            // The stored string is the dictionary key. SceneManagerScript.LoadScene fills this
            // dictionary with scene names as keys.
            string key = PlayerPrefs.GetString("obnezoLastPositionsKey" + i, "isNull");
            // The coordinates use the same index suffix as the key, so key N pairs with X, Y and Z
            // entries N. A missing coordinate reads as 0.
            float x = PlayerPrefs.GetFloat("obnezoLastPositionsValueX" + i, 0);
            float y = PlayerPrefs.GetFloat("obnezoLastPositionsValueY" + i, 0);
            float z = PlayerPrefs.GetFloat("obnezoLastPositionsValueZ" + i, 0);

            // Add is used rather than the indexer, so this relies on each loaded key string being
            // distinct.
            GameStateScript.obnezoLastPositions.Add(key, new Vector3(x, y, z));

        }

        // BeginStoryBoard is the scene name used when no last scene has been saved yet.
        GameStateScript.lastObnezoSceneName = PlayerPrefs.GetString("lastObnezoSceneName", "BeginStoryBoard");

        // Best scores for the score-based mini games; 0 when none have been saved.
        GameStateScript.maxMiniGameCutTimberScore = PlayerPrefs.GetInt("maxMiniGameCutTimberScore", 0);
        GameStateScript.maxMiniGameEggCollectScore = PlayerPrefs.GetInt("maxMiniGameEggCollectScore", 0);
        GameStateScript.maxMiniGameLampsScore = PlayerPrefs.GetInt("maxMiniGameLampsScore", 0);
        GameStateScript.maxMiniGameRunnerScore = PlayerPrefs.GetInt("maxMiniGameRunnerScore", 0);

        // Unlock flags for the same four mini games, using the 0/1 encoding.
        GameStateScript.isMiniGameCutTimberOpened = (PlayerPrefs.GetInt("isMiniGameCutTimberOpened", 0) == 1);
        GameStateScript.isMiniGameEggCollectOpened = (PlayerPrefs.GetInt("isMiniGameEggCollectOpened", 0) == 1);
        GameStateScript.isMiniGameLampsOpened = (PlayerPrefs.GetInt("isMiniGameLampsOpened", 0) == 1);
        GameStateScript.isMiniGameRunnerOpened = (PlayerPrefs.GetInt("isMiniGameRunnerOpened", 0) == 1);



    }

    /// <summary>
    /// Writes every GameStateScript value into PlayerPrefs under the same keys LoadAllStates reads.
    /// It runs from the autosave loop and from OnApplicationQuit, and any other script can call it
    /// through instance.
    /// </summary>
    public void SaveAllStates()
    {
        // True is written as 1 and false as 0, which matches the exactly-equals-1 test in
        // LoadAllStates.
        PlayerPrefs.SetInt("isTalkedWithHamkelasiInSchool", (GameStateScript.isTalkedWithHamkelasiInSchool) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameClassRoomSolved", (GameStateScript.isMiniGameClassRoomSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithTeacher", (GameStateScript.isTalkedWithTeacher) ? 1 : 0);
        PlayerPrefs.SetInt("isBagWatched", (GameStateScript.isBagWatched) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithTeacherInSchool", (GameStateScript.isTalkedWithTeacherInSchool) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithTeacherInSchool2", (GameStateScript.isTalkedWithTeacherInSchool2) ? 1 : 0);
        PlayerPrefs.SetInt("isHiMotherVoicePlayed", (GameStateScript.isHiMotherVoicePlayed) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameSchoolStoreHiddenObjectSolved", (GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGamePlantingSolved", (GameStateScript.isMiniGamePlantingSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameHomeStoreHiddenObjectSolved", (GameStateScript.isMiniGameHomeStoreHiddenObjectSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameElectricSolved", (GameStateScript.isMiniGameElectricSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameCutTimberSolved", (GameStateScript.isMiniGameCutTimberSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isOutHomeKoodCatched", (GameStateScript.isOutHomeKoodCatched) ? 1 : 0);
        PlayerPrefs.SetInt("isOutHomeKhakCatched", (GameStateScript.isOutHomeKhakCatched) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithFatherPart1", (GameStateScript.isTalkedWithFatherPart1) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithFatherPart2", (GameStateScript.isTalkedWithFatherPart2) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGamePlumberSolved", (GameStateScript.isMiniGamePlumberSolved) ? 1 : 0);

        // This group and the next keep the same order as LoadAllStates, which makes it easier to
        // check that the two key lists match.
        PlayerPrefs.SetInt("isHamkelasiWalkedInOutCarpentry", (GameStateScript.isHamkelasiWalkedInOutCarpentry) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithHamkelasiInCarpentry", (GameStateScript.isTalkedWithHamkelasiInCarpentry) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameCaroetrySolved", (GameStateScript.isMiniGameCaroetrySolved) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameToolsBoardSolved", (GameStateScript.isMiniGameToolsBoardSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithCarpenter", (GameStateScript.isTalkedWithCarpenter) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithMotherPart1", (GameStateScript.isTalkedWithMotherPart1) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithMotherPart2", (GameStateScript.isTalkedWithMotherPart2) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameEggCollectSolved", (GameStateScript.isMiniGameEggCollectSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isGoToSchoolWithHamkelasiHa", (GameStateScript.isGoToSchoolWithHamkelasiHa) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameLampsSolved", (GameStateScript.isMiniGameLampsSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isHamkelasiWalkedInOutHome", (GameStateScript.isHamkelasiWalkedInOutHome) ? 1 : 0);
        PlayerPrefs.SetInt("isGoToSchoolWithBus", (GameStateScript.isGoToSchoolWithBus) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithTeacherInSchoolHall", (GameStateScript.isTalkedWithTeacherInSchoolHall) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameRunnerSolved", (GameStateScript.isMiniGameRunnerSolved) ? 1 : 0);
        PlayerPrefs.SetInt("isBasketCatched", (GameStateScript.isBasketCatched) ? 1 : 0);
        PlayerPrefs.SetInt("isChadorCatched", (GameStateScript.isChadorCatched) ? 1 : 0);
        PlayerPrefs.SetInt("isOutHomeElectionElected", (GameStateScript.isOutHomeElectionElected) ? 1 : 0);
        PlayerPrefs.SetInt("endStoryBoardWatched", (GameStateScript.endStoryBoardWatched) ? 1 : 0);
        PlayerPrefs.SetInt("isChadorBringed", (GameStateScript.isChadorBringed) ? 1 : 0);
        // The menu and mute flags are saved together with the story progress, under the same 0/1
        // encoding.
        PlayerPrefs.SetInt("isFromMenu", (GameStateScript.isFromMenu) ? 1 : 0);
        PlayerPrefs.SetInt("isMute", (GameStateScript.isMute) ? 1 : 0);

        // Level-panel and entry-path flags, written so LoadAllStates can restore them at the next
        // start.
        PlayerPrefs.SetInt("isInMiniGameFromOutOfGame", (GameStateScript.isInMiniGameFromOutOfGame) ? 1 : 0);
        PlayerPrefs.SetInt("wantElectricLevelPanel", (GameStateScript.wantElectricLevelPanel) ? 1 : 0);
        PlayerPrefs.SetInt("wantPlumberLevelPanel", (GameStateScript.wantPlumberLevelPanel) ? 1 : 0);
        PlayerPrefs.SetInt("wantCaroetryLevelPanel", (GameStateScript.wantCaroetryLevelPanel) ? 1 : 0);
        PlayerPrefs.SetInt("isTalkedWithMotherPart2", (GameStateScript.isTalkedWithMotherPart2) ? 1 : 0);

        // Nine help entries, 0 through 8, with the index spelled into each key. The array needs at
        // least that many elements.
        PlayerPrefs.SetInt("helpInfoDisplayed[0]", (GameStateScript.helpInfoDisplayed[0]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[1]", (GameStateScript.helpInfoDisplayed[1]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[2]", (GameStateScript.helpInfoDisplayed[2]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[3]", (GameStateScript.helpInfoDisplayed[3]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[4]", (GameStateScript.helpInfoDisplayed[4]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[5]", (GameStateScript.helpInfoDisplayed[5]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[6]", (GameStateScript.helpInfoDisplayed[6]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[7]", (GameStateScript.helpInfoDisplayed[7]) ? 1 : 0);
        PlayerPrefs.SetInt("helpInfoDisplayed[8]", (GameStateScript.helpInfoDisplayed[8]) ? 1 : 0);

        // Level counters are stored as ints unchanged, so any int value round-trips exactly.
        PlayerPrefs.SetInt("maxLevelOpenedInMiniGameElectric", GameStateScript.maxLevelOpenedInMiniGameElectric);
        PlayerPrefs.SetInt("maxLevelOpenedInMiniGameCaroetry", GameStateScript.maxLevelOpenedInMiniGameCaroetry);

        // Requested menu levels for the three level-based mini games.
        PlayerPrefs.SetInt("levelMiniGameElectricWantLoadFromMenu", GameStateScript.levelMiniGameElectricWantLoadFromMenu);
        PlayerPrefs.SetInt("levelMiniGamePlumberWantLoadFromMenu", GameStateScript.levelMiniGamePlumberWantLoadFromMenu);
        PlayerPrefs.SetInt("levelMiniGameCaroetryWantLoadFromMenu", GameStateScript.levelMiniGameCaroetryWantLoadFromMenu);

        PlayerPrefs.SetInt("maxLevelOpenedInMiniGamePlumber", GameStateScript.maxLevelOpenedInMiniGamePlumber);

        PlayerPrefs.SetInt("maxLevelOpenedInMiniGameElectric", GameStateScript.maxLevelOpenedInMiniGameElectric);


        // Flattens the position dictionary into numbered entries starting at 0. LoadAllStates
        // stops at the first missing index, so the indices have to stay consecutive.
        int index = 0;
        // Indices follow the dictionary's enumeration order. A dictionary with two scenes writes
        // keys 0 and 1, each with its own X, Y and Z.
        foreach (string key in GameStateScript.obnezoLastPositions.Keys)
        {

            // Scene name and its three coordinates share one index suffix, which is how
            // LoadAllStates pairs them again.
            PlayerPrefs.SetString("obnezoLastPositionsKey" + index, key);
            PlayerPrefs.SetFloat("obnezoLastPositionsValueX" + index, GameStateScript.obnezoLastPositions[key].x);
            PlayerPrefs.SetFloat("obnezoLastPositionsValueY" + index, GameStateScript.obnezoLastPositions[key].y);
            PlayerPrefs.SetFloat("obnezoLastPositionsValueZ" + index, GameStateScript.obnezoLastPositions[key].z);
            index++;
        }

        // Saved as written. LoadAllStates uses BeginStoryBoard only when this key has never been
        // set.
        PlayerPrefs.SetString("lastObnezoSceneName", GameStateScript.lastObnezoSceneName);

        // Best scores and the matching unlock flags below, written under the same keys
        // LoadAllStates reads.
        PlayerPrefs.SetInt("maxMiniGameCutTimberScore", GameStateScript.maxMiniGameCutTimberScore);
        PlayerPrefs.SetInt("maxMiniGameEggCollectScore", GameStateScript.maxMiniGameEggCollectScore);
        PlayerPrefs.SetInt("maxMiniGameLampsScore", GameStateScript.maxMiniGameLampsScore);
        PlayerPrefs.SetInt("maxMiniGameRunnerScore", GameStateScript.maxMiniGameRunnerScore);

        // Unlock flags use the same 1/0 encoding as the other booleans.
        PlayerPrefs.SetInt("isMiniGameCutTimberOpened", (GameStateScript.isMiniGameCutTimberOpened) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameEggCollectOpened", (GameStateScript.isMiniGameEggCollectOpened) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameLampsOpened", (GameStateScript.isMiniGameLampsOpened) ? 1 : 0);
        PlayerPrefs.SetInt("isMiniGameRunnerOpened", (GameStateScript.isMiniGameRunnerOpened) ? 1 : 0);

    }




}
