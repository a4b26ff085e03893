/*
 * Runs a round of the mini-game. It wires the restart and reward buttons, resets Saw and
 * TrunkManager, and runs a countdown that drains the health bar and ends the round when it runs
 * out. Saw stops the countdown while sawing and restarts it after a cut or a release. In the
 * normal mode, reaching 15 points marks the mini-game solved, plays the win sound and loads the
 * next scene. Otherwise, game over shows a panel and freezes time.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour
{

    public AudioSource winAudioSource;

    [Header("Player Progress")]
    public int playerScore;
    public int ingameScore;

    float gameoverTimer;
    //**** singleton object - global access ***
    public static GameManager instance;
    public bool isGameOver;
    public bool isGamePaused;


    public GameObject recordResultPanelGameObject;
    public GameObject normalGameOvertPanelGameObject;
    public Text recordScoreText;
    public BlurOptimized blureOptimized;
    public Button recordRestartButton;
    public Button recordVideoButton;
    public Button normalRestartButton;
    public Image healthBarContentImage;
    public Text curScoreText;
    public GameObject helpInfoGameObject;
    public GameObject touchGameObject;
    public GameObject skipLvl;
    /// <summary>
    /// Round length in seconds; gameoverTimer counts up to this value.
    /// </summary>
    float gameoverTime = 10;


    public float sawPauseTime = 1;
    public float TruckSpeed = 2;
    public int scoreRewardOnNormalTrucks = 2;
    public int scoreRewardOnSpeedyTrucks = 4;
    public int scoreRewardOnSlowTrucks = 1;

    [Header("Debug")]
    public float TruckDefaultSpeed = 2;

    private void Start()
    {
        instance = this;
        recordRestartButton.onClick.AddListener(delegate {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
        });
        normalRestartButton.onClick.AddListener(delegate {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
            print("streing");
        });
        recordVideoButton.onClick.AddListener(delegate {
            // When the reward callback runs, the round resumes: the panel and blur close, input
            // returns, the saw resets and the countdown restarts from zero. The video button is
            // then disabled.
            scrGameManager._Instance.PlayTapsell(delegate
            {
                Time.timeScale = 1;
                isGameOver = false;
                recordVideoButton.interactable = false;
                touchGameObject.SetActive(true);
                recordResultPanelGameObject.SetActive(false);
                blureOptimized.enabled = false;
                FindObjectOfType<Saw>().Reset();
                StartGameTimer();
            });
        });
        // A skip is offered after two or more game overs, but not in the out-of-game mode.
        if (GameStateScript.countGameOverCut >= 2 && !GameStateScript.isInMiniGameFromOutOfGame)
        {
            skipLvl.SetActive(true);
        }
        StartGame();
    }

    private void Update()
    {
        if(!GameStateScript.isInMiniGameFromOutOfGame && ingameScore >= 15)
        {
            GameStateScript.isMiniGameCutTimberSolved = true;
            GameStateScript.isMiniGameCutTimberOpened = true;
            // touchGameObject also acts as a one-shot guard: hiding it stops the win coroutine
            // from starting again on later frames.
            if(touchGameObject.activeSelf)
            {
                touchGameObject.SetActive(false);
                StartCoroutine(SolveIEnumerator());
            }
        }
        // The fill drops from 1 to 0; 2.5 seconds into a 10-second round gives 0.75.
        healthBarContentImage.fillAmount = (gameoverTime - gameoverTimer) / gameoverTime;
        curScoreText.text = ingameScore + "";
    }
    public void NextLvl()
    {
        Time.timeScale = 1;
        GameStateScript.isMiniGameCutTimberSolved = true;
        GameStateScript.isMiniGameCutTimberOpened = true;
        touchGameObject.SetActive(false);
        StartCoroutine(SolveIEnumerator());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the scene load waits for 2.5 seconds of running game
    /// time.
    /// </summary>
    IEnumerator SolveIEnumerator()
    {
        winAudioSource.Play();

        yield return new WaitForSeconds(2.5f);

        SceneManagerScript.instance.LoadScene("OutCarpentry");
    }

    public void StartGame()
    {
        isGamePaused = false;
        isGameOver = false;
        ingameScore = 0;
        // Resets the speed, because speedy and slow cuts multiply TruckSpeed cumulatively.
        TruckSpeed = TruckDefaultSpeed;
        Time.timeScale = 1;
        FindObjectOfType<Saw>().Reset();
        TrunkManager.instance.Reset();

        StartGameTimer();
    }

    public void StartGameTimer()
    {
        gameoverTimer = 0;
        GameTimer();
    }

    public void StopGameTimer()
    {
        CancelInvoke();
    }

    public void GameTimer()
    {
        // Reschedules itself only if no call is pending, which keeps one self-repeating chain
        // running about once per frame.
        if (!IsInvoking("GameTimer"))
        {
           Invoke("GameTimer" , Time.unscaledDeltaTime);
        }
        //health bar
        if (gameoverTimer < gameoverTime)
        {
            // The countdown advances by scaled frame time, so it follows Time.timeScale.
            gameoverTimer += Time.deltaTime;
        }
        else
        {
            GamePause();
            GameOver();   
            // CancelInvoke clears every pending Invoke on this component, which ends the chain.
            CancelInvoke();
        }
    }

    public void ModifyTrucksSpeed(float speed)
    {
        TruckSpeed = speed;
    }

    public void IncreaseScore(PointType type)
    {
        // Types that aren't listed, such as none and iron, add nothing.
        int score = 0;

        switch (type)
        {
            case PointType.normal:
                score = scoreRewardOnNormalTrucks;
                break;
            case PointType.speedy:
                score = scoreRewardOnSpeedyTrucks;
                break;
            case PointType.slow:
                score = scoreRewardOnSlowTrucks;
                break;
        }

        ingameScore += score;
    }
    
    public void GamePause()
    {

    }

    public void GameOver()
    {
        // Runs once per round; StartGame and the reward callback clear isGameOver again.
        if (!isGameOver)
        {
            GameStateScript.countGameOverCut++;
            isGameOver = true;

            if(GameStateScript.isInMiniGameFromOutOfGame)
            {
                touchGameObject.SetActive(false);
                recordScoreText.text = ingameScore + "";
                // In this mode the first game over shows the help panel instead of the results and
                // gives no gems; slot 4 records that it was shown.
                if (!GameStateScript.helpInfoDisplayed[4])
                {
                    helpInfoGameObject.SetActive(true);
                    GameStateScript.helpInfoDisplayed[4] = true;
                }
                else
                {
                    recordResultPanelGameObject.SetActive(true);
                    blureOptimized.enabled = true;
                    // A new best passes the full score to AddGem and is saved. Otherwise a quarter
                    // is passed, using integer division, so 13 gives 3.
                    if (ingameScore > GameStateScript.maxMiniGameCutTimberScore)
                    {
                        scrGameManager._Instance.AddGem(ingameScore);
                        GameStateScript.maxMiniGameCutTimberScore = ingameScore;
                    }
                    else
                    {
                        scrGameManager._Instance.AddGem(ingameScore/4);
                    }
                }
                Time.timeScale = 0;
            }
            else
            {
                normalGameOvertPanelGameObject.SetActive(true);
                blureOptimized.enabled = true;
                Time.timeScale = 0;
            }
        }
    }
}
