/*
 * Start wires up all the first-menu buttons: the mute toggle, new game, continue, mini games,
 * shop, settings, and a confirmation panel for restarting. Every button except the two panel
 * buttons plays the component's AudioSource on click. A looping coroutine makes one of three fish
 * dive at random intervals. Confirming a restart wipes saved preferences but carries over gems,
 * mute, help flags and mini game unlocks, then saves them again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FirstMenuManagerScript : MonoBehaviour 
{
    public Button volumeButton;
    public Sprite volumeMuteSprite;
    public Sprite volumeNormalSprite;
    public Button startButtonScript;
    public Button continueButton;
    public Button miniGameMenuButton;
    AudioSource audioSourceComponent;
    public Animator settingPanelAnimator;
    public Button settingButton;
    public Animator fishAnimator;
    public Animator fishAnimator2;
    public Animator fishAnimator3;

    public Button shopButton;

    public GameObject startNewGamePanelGameObject;
    public Button startNewGamePanelYesButton;
    public Button startNewGamePanelNoButton;


    void Start () 
    {
        audioSourceComponent = GetComponent<AudioSource>();
        StartCoroutine(FishDiveIEnumerator());
        // Only the mute case changes the sprite here; otherwise the button keeps the sprite it
        // starts with.
        if (GameStateScript.isMute)
        {
            volumeButton.image.sprite = volumeMuteSprite;
        }
        volumeButton.onClick.AddListener(() =>
        {
            GameStateScript.isMute = !GameStateScript.isMute;
            volumeButton.image.sprite = GameStateScript.isMute ? volumeMuteSprite : volumeNormalSprite;
            audioSourceComponent.Play();
        });
        startButtonScript.onClick.AddListener(() =>
        {
            audioSourceComponent.Play();
            GameStateScript.isInMiniGameFromOutOfGame = false;
            // Once isTalkedWithTeacher is set, start opens the confirmation panel instead of
            // loading BeginStoryBoard right away.
            if (GameStateScript.isTalkedWithTeacher)
            {
                startNewGamePanelGameObject.SetActive(true);
            }
            else
            {
                SceneManagerScript.instance.LoadSceneWithLoadingScene("BeginStoryBoard");
            }
        });
        continueButton.onClick.AddListener(() =>
        {
            audioSourceComponent.Play();
            GameStateScript.isInMiniGameFromOutOfGame = false;
            // The game resumes at whatever scene name is stored in lastObnezoSceneName.
            SceneManagerScript.instance.LoadSceneWithLoadingScene(GameStateScript.lastObnezoSceneName);
        });
        miniGameMenuButton.onClick.AddListener(() =>
        {
            audioSourceComponent.Play();
            // Entering through the mini games menu is the only path that sets
            // isInMiniGameFromOutOfGame to true; every other path here sets it false.
            GameStateScript.isInMiniGameFromOutOfGame = true;
            SceneManagerScript.instance.LoadScene("MiniGamesMenu");
        });
        shopButton.onClick.AddListener(() =>
        {
            audioSourceComponent.Play();
            scrGameManager._Instance.shop_Panel.SetActive(true);
        });
        settingButton.onClick.AddListener(() =>
        {
            settingPanelAnimator.SetTrigger("Toggle");
            audioSourceComponent.Play();
        });
        startNewGamePanelYesButton.onClick.AddListener(() =>
        {
            // Snapshot of the values to keep, taken before the wipe. Clone gives a separate array,
            // so the copy is unaffected when the state is reloaded.
            bool[] lastHelpPanelActive = (bool[])GameStateScript.helpInfoDisplayed.Clone();
            int lastMaxLevelOpenedInMiniGameCaroetry = GameStateScript.maxLevelOpenedInMiniGameCaroetry;
            int lastMaxLevelOpenedInMiniGameElectric = GameStateScript.maxLevelOpenedInMiniGameElectric;
            int lastMaxLevelOpenedInMiniGamePlumber = GameStateScript.maxLevelOpenedInMiniGamePlumber;
            bool lastIsMiniGameCutTimberOpened = GameStateScript.isMiniGameCutTimberOpened;
            bool lastIsMiniGameEggCollectOpened = GameStateScript.isMiniGameEggCollectOpened;
            bool lastIsMiniGameLampsOpened = GameStateScript.isMiniGameLampsOpened;
            bool lastIsMiniGameRunnerOpened = GameStateScript.isMiniGameRunnerOpened;
            bool isMuteBeforeEnd = GameStateScript.isMute;
            // The gem count is read now, because after DeleteAll it is put back with
            // AddGem(goldCount, false).
            int goldCount = scrGameManager._Instance.Gem;

            PlayerPrefs.DeleteAll();
            scrGameManager._Instance.AddGem(goldCount,false);
            // LoadAllStates runs against the emptied preferences. The saved values are then
            // written over whatever it loaded, and SaveAllStates stores the combined result.
            SaveAndLoadManagerScript.instance.LoadAllStates();

            GameStateScript.isMute = isMuteBeforeEnd;

            GameStateScript.helpInfoDisplayed = (bool[])lastHelpPanelActive.Clone();
            GameStateScript.maxLevelOpenedInMiniGameCaroetry = lastMaxLevelOpenedInMiniGameCaroetry;
            GameStateScript.maxLevelOpenedInMiniGameElectric = lastMaxLevelOpenedInMiniGameElectric;
            GameStateScript.maxLevelOpenedInMiniGamePlumber = lastMaxLevelOpenedInMiniGamePlumber;
            GameStateScript.isMiniGameCutTimberOpened = lastIsMiniGameCutTimberOpened;
            GameStateScript.isMiniGameEggCollectOpened = lastIsMiniGameEggCollectOpened;
            GameStateScript.isMiniGameLampsOpened = lastIsMiniGameLampsOpened;
            GameStateScript.isMiniGameRunnerOpened = lastIsMiniGameRunnerOpened;
            SaveAndLoadManagerScript.instance.SaveAllStates();

            GameStateScript.isInMiniGameFromOutOfGame = false;

            // The panel closes without loading a scene, so the player stays in the menu after
            // restarting.
            startNewGamePanelGameObject.SetActive(false);
        });
        startNewGamePanelNoButton.onClick.AddListener(() =>
        {
            startNewGamePanelGameObject.SetActive(false);
        });
    }

    void Update()
    {
    }

    /// <summary>
    /// Random.Range(0, 3) with integers returns 0, 1 or 2, which picks one fish. Random.Range(6,
    /// 15) then waits a whole number of seconds from 6 to 14. For example, a result of 1 makes the
    /// second fish dive. The loop runs for as long as the component does.
    /// </summary>
    IEnumerator FishDiveIEnumerator()
    {
        while (true)
        {
            int randomResult = Random.Range(0, 3);
            if (randomResult == 0)
            {
                fishAnimator.SetTrigger("Dive");
            }
            else if (randomResult == 1)
            {
                fishAnimator2.SetTrigger("Dive");
            }
            else
            {
                fishAnimator3.SetTrigger("Dive");
            }
            yield return new WaitForSeconds(Random.Range(6, 15));
        }
    }

    /// <summary>
    /// Opens a fixed external address with Application.OpenURL.
    /// </summary>
    public void MoreGame()
    {
        Application.OpenURL("https://cafebazaar.ir/developer/obrotix/?l=fa");
    }

    /// <summary>
    /// Opens a second fixed external address with Application.OpenURL.
    /// </summary>
    public void OpenWebsite()
    {
        Application.OpenURL("http://obrotix.example/");
    }
}
