/*
 * Opens an exit panel when Escape or Space is pressed, enabling a BlurOptimized effect found in
 * the scene and freezing time. No hides the panel, removes the blur and restores time. Yes
 * restores time and leaves the scene. From a mini game entered from outside the story, the three
 * level-based mini games go to MiniGamesLevelsMenu with their panel flag and the others go to
 * MiniGamesMenu. Otherwise each mini game maps to a fixed story scene. FirstMenu quits, and any
 * unlisted scene loads FirstMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class ExitPanelScript : MonoBehaviour
{
    public GameObject exitPanelBackgroudnGameObject;
    public Button yesButton;
    public Button noButton;
    /// <summary>
    /// Looked up once in Start. It is null when the scene has no BlurOptimized, which is why both
    /// uses check it.
    /// </summary>
    BlurOptimized blurOptimized;

    void Start()
    {
        blurOptimized = FindObjectOfType<BlurOptimized>();
        // Clears listeners added by script, so this handler is not stacked on earlier ones.
        // Persistent listeners assigned in the inspector are not removed.
        yesButton.onClick.RemoveAllListeners();
        yesButton.onClick.AddListener(() =>
        {
            // Reset first because the panel froze time, and timeScale is global, so a scene loaded
            // at 0 would start frozen.
            Time.timeScale = 1;
            print(SceneManagerScript.instance.GetSceneName());
            if (GameStateScript.isInMiniGameFromOutOfGame)
            {
                if (SceneManagerScript.instance.GetSceneName() == "MiniGameCaroetry")
                {
                    // Each level branch sets isFromMenu and makes exactly one of the three
                    // want…LevelPanel flags true, overwriting any values left from earlier.
                    GameStateScript.isFromMenu = true;
                    GameStateScript.wantElectricLevelPanel = false;
                    GameStateScript.wantCaroetryLevelPanel = true;
                    GameStateScript.wantPlumberLevelPanel = false;
                    SceneManagerScript.instance.LoadScene("MiniGamesLevelsMenu");
                }
                else if (SceneManagerScript.instance.GetSceneName() == "MiniGameElectric")
                {
                    GameStateScript.isFromMenu = true;
                    GameStateScript.wantElectricLevelPanel = true;
                    GameStateScript.wantCaroetryLevelPanel = false;
                    GameStateScript.wantPlumberLevelPanel = false;
                    SceneManagerScript.instance.LoadScene("MiniGamesLevelsMenu");
                }
                else if (SceneManagerScript.instance.GetSceneName() == "MiniGamePlumber")
                {
                    GameStateScript.isFromMenu = true;
                    GameStateScript.wantElectricLevelPanel = false;
                    GameStateScript.wantCaroetryLevelPanel = false;
                    GameStateScript.wantPlumberLevelPanel = true;
                    SceneManagerScript.instance.LoadScene("MiniGamesLevelsMenu");
                }
                else if (SceneManagerScript.instance.GetSceneName() == "FirstMenu")
                {
                    // Application.Quit does nothing inside the Unity editor, so only the print is
                    // visible there.
                    Application.Quit();
                    print("Quit");
                }
                else
                {
                    SceneManagerScript.instance.LoadScene("MiniGamesMenu");
                }
            }
            else
            {
                // For example, leaving MiniGameElectric on this path loads School, whereas the
                // route above would load MiniGamesLevelsMenu with wantElectricLevelPanel set.
                switch (SceneManagerScript.instance.GetSceneName())
                {
                    case "MiniGameCaroetry":
                        SceneManagerScript.instance.LoadScene("Carpentry");
                        break;
                    case "MiniGameClassRoom":
                        SceneManagerScript.instance.LoadScene("SchoolHall");
                        break;
                    case "MiniGameCutTimber":
                        SceneManagerScript.instance.LoadScene("OutCarpentry");
                        break;
                    case "MiniGameEggCollect":
                        SceneManagerScript.instance.LoadScene("OutHome");
                        break;
                    case "MiniGameElectric":
                        SceneManagerScript.instance.LoadScene("School");
                        break;
                    case "MiniGameHomeStoreHiddenObject":
                        SceneManagerScript.instance.LoadScene("OutHome");
                        break;
                    case "MiniGameLamps":
                        SceneManagerScript.instance.LoadScene("School");
                        break;
                    case "MiniGamePlanting":
                        SceneManagerScript.instance.LoadScene("ObnezoRoom");
                        break;
                    case "MiniGamePlumber":
                        SceneManagerScript.instance.LoadScene("OutHome");
                        break;
                    case "MiniGameSchoolStoreHiddenObject":
                        SceneManagerScript.instance.LoadScene("School");
                        break;
                    case "MiniGameToolsBoardHiddenObject":
                        SceneManagerScript.instance.LoadScene("Carpentry");
                        break;
                    case "FirstMenu":
                        Application.Quit();
                        print("Quit");
                        break;
                    default:
                        SceneManagerScript.instance.LoadScene("FirstMenu");
                        break;
                }
            }
        });

        noButton.onClick.RemoveAllListeners();
        noButton.onClick.AddListener(() =>
        {
            Time.timeScale = 1;
            exitPanelBackgroudnGameObject.SetActive(false);
            if (blurOptimized != null)
            {
                blurOptimized.enabled = false;
            }
        });
    }

    void LateUpdate()
    {
        // Input is still read while timeScale is 0, so pressing a key again while the panel is
        // open just repeats these same steps.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Space))
        {
            exitPanelBackgroudnGameObject.SetActive(true);
            if (blurOptimized != null)
            {
                blurOptimized.enabled = true;
            }
            // Stops scaled-time work such as WaitForSeconds coroutines and animations until Yes or
            // No sets the scale back to 1.
            Time.timeScale = 0;
        }
    }
}
