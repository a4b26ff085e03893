/*
 * Tracks health and score for the egg-collect mini-game and ends it. Each frame it shows the
 * basket count. In the story flow, reaching 10 eggs marks the game solved and opened and loads
 * OutHome after the win sound. Eggs of type 1 or 2 that hit the ground cost one health. At zero
 * health the game pauses and shows the score result, with gems and a one-time help panel, when
 * started from the menu, or a plain game-over panel in the story flow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class MiniGameEggCollectManagerScript : MonoBehaviour {

    public static MiniGameEggCollectManagerScript instance;

    public int maxHealth = 3;
    public GameObject showPanelTou;

    public AudioSource winAudioSource;

    public GameObject recordResultPanelGameObject;
    public GameObject normalGameOverPanelGameObject;

    public Text recordText;
    public Button recordRestartButton;
    public Button videoButton;
    public Button normalGameOverRestartButton;
    public BlurOptimized blureOptimized;

    public Image healthBarContentImage;
    public Text curScoreText;

    public GameObject helpInfoGameObject;

    bool gameOvered;

    void Start () {
        instance = this;
        curHealth = maxHealth;

        recordRestartButton.onClick.AddListener(() => {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
        });
        normalGameOverRestartButton.onClick.AddListener(() => {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
        });

        // When PlayTapsell runs its callback, the player gets full health back and play resumes.
        // The button is then disabled, so this works once per scene load.
        videoButton.onClick.AddListener(() => {
            scrGameManager._Instance.PlayTapsell(() => {
                Time.timeScale = 1;
                curHealth = maxHealth;
                healthBarContentImage.fillAmount = (float)curHealth / maxHealth;
                recordResultPanelGameObject.SetActive(false);
                blureOptimized.enabled = false;
                videoButton.interactable = false;
                gameOvered = false;
            });
        });

        // The tutorial panel shows on the first menu visit and always in the story flow; the flag
        // keeps it hidden on later menu visits.
        if (!scrGameManager._Instance.showTutorial_Egg || !GameStateScript.isInMiniGameFromOutOfGame){
            scrGameManager._Instance.showTutorial_Egg = true;
            showPanelTou.SetActive(true);
        }
        else{
            showPanelTou.SetActive(false);
        }
	}
	
	void Update () {
        curScoreText.text = MiniGameEggCollectBasketScript.instance.curEggInBasketNumber + string.Empty;

        // Only the story flow has a target. isInWinProcess, set on the coroutine's first line,
        // keeps it from starting again while the count stays at 10.
        if (!GameStateScript.isInMiniGameFromOutOfGame && MiniGameEggCollectBasketScript.instance.curEggInBasketNumber == 10) {
            GameStateScript.isMiniGameEggCollectSolved = true;
            GameStateScript.isMiniGameEggCollectOpened = true;
            if (!isInWinProcess) {
                StartCoroutine(SolveIEnumerator());
            }
        }
	}

    IEnumerator SolveIEnumerator () {
        isInWinProcess = true;
        winAudioSource.Play();
        yield return new WaitForSeconds(2.5f);
        SceneManagerScript.instance.LoadScene("OutHome");
    }

    int curHealth;
    bool isInWinProcess = false;

    public void EggHitedToGround(MiniGameEggCollectEggScript eggScript ) {
        // No health is lost while the win sequence plays.
        if (isInWinProcess) {
            return;
        }

        if (eggScript.type == 1 || eggScript.type == 2)
        {
            curHealth--;
            healthBarContentImage.fillAmount = (float)curHealth / maxHealth;
            // gameOvered makes the game-over handling run once, until the video button revives the
            // player.
            if (curHealth <= 0 && !gameOvered)
            {
                gameOvered = true;
                if (GameStateScript.isInMiniGameFromOutOfGame)
                {
                    recordText.text = MiniGameEggCollectBasketScript.instance.curEggInBasketNumber + string.Empty;
                    // The first game over from the menu shows help entry 4 instead of the result
                    // panel and gives no gems.
                    if (!GameStateScript.helpInfoDisplayed[4])
                    {
                        helpInfoGameObject.SetActive(true);
                        GameStateScript.helpInfoDisplayed[4] = true;
                    }
                    else {
                        recordResultPanelGameObject.SetActive(true);
                        blureOptimized.enabled = true;
                        // A new record pays one gem per egg; otherwise the player gets the egg
                        // count divided by 4, rounded down, so 13 eggs give 3 gems.
                        if (MiniGameEggCollectBasketScript.instance.curEggInBasketNumber > GameStateScript.maxMiniGameEggCollectScore)
                        {
                            GameStateScript.maxMiniGameEggCollectScore = MiniGameEggCollectBasketScript.instance.curEggInBasketNumber;
                            scrGameManager._Instance.AddGem(MiniGameEggCollectBasketScript.instance.curEggInBasketNumber);
                        }
                        else
                        {
                            scrGameManager._Instance.AddGem(MiniGameEggCollectBasketScript.instance.curEggInBasketNumber / 4);
                        }
                    }

                    Time.timeScale = 0;
                }
                else
                {
                    normalGameOverPanelGameObject.SetActive(true);
                    blureOptimized.enabled = true;
                    Time.timeScale = 0;
                }
            }
        }

    }
}
