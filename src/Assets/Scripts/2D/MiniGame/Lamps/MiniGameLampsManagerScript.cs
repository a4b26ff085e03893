/*
 * Runs the lamps mini-game. It holds a speed for each of two scrolling wires, which the wire
 * scripts read every frame, and it keeps score and health for lamp scripts that call AddScore,
 * ReduceHealth, SpeedUp and SpeedDown through the static instance. In story mode
 * (isInMiniGameFromOutOfGame false), reaching 20 points or calling NextLevel marks the game solved
 * and then loads "EndStoryBoard". In the other mode there is no win: losing all health pauses
 * time, shows a result panel and pays gems. Each game-over path sets Time.timeScale to 0, and each
 * button handler sets it back to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class MiniGameLampsManagerScript : MonoBehaviour
{
    public static MiniGameLampsManagerScript instance;

    public GameObject panelTou;
    public GameObject game;

    /// <summary>
    /// Only the x coordinates of these points are used. A wire that scrolls left to
    /// endPointTransform's x is moved back to returnPointTransform's x.
    /// </summary>
    public Transform returnPointTransform;
    public Transform endPointTransform;
    public GameObject[] normalLampGameObjects;
    public GameObject[] burnedLampGameObjects;
    public GameObject crackedLampGameObject;
    public GameObject speedUpLampGameObject;
    public GameObject speedDownLampGameObject;

    /// <summary>
    /// Seconds a wire keeps upSpeed or downSpeed before Update puts it back on normalSpeed. All
    /// three speeds are world units per second of leftward travel.
    /// </summary>
    public float toNormalSpeedTime = 4;
    public float normalSpeed = 1.5f;
    public float upSpeed = 2.5f;
    public float downSpeed = 0.5f;

    public GameObject recordResultPanelGameObject;
    public GameObject normalResultPanelGameObject;
    public Text scoreText;

    public BlurOptimized blureOptimized;
    public Button recordRestartButton;
    public Button recordVideoButton;
    public Button normalRestartButton;

    public Image healthBarContentImage;
    public int maxHealt = 4;

    public Text curScoreText;

    public GameObject helpInfoGameObject;

    public AudioSource winAudioSource;

    public GameObject skipBtn;

    /// <summary>
    /// Keeps the game-over branch of ReduceHealth from running twice; the video revive clears it
    /// again.
    /// </summary>
    public bool gameOvered = false;

    private bool solved = false;
    private bool isInSolveProcess = false;
    private int curScore = 0;
    private int curHealth = 0;

    private float[] curWireSpeeds = new float[] { 1.5f, 1.5f };
    private float[] toNormalSpeedCurTime = new float[2];
    private void Start()
    {
        instance = this;
        curHealth = maxHealt;
        ToNormalSpeed(0);
        ToNormalSpeed(1);
        Physics2D.queriesHitTriggers = true;

        recordRestartButton.onClick.AddListener(delegate
        {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
        });
        normalRestartButton.onClick.AddListener(delegate
        {
            Time.timeScale = 1;
            SceneManagerScript.instance.RestartScene();
        });
        recordVideoButton.onClick.AddListener(delegate
        {
            // The callback revives the run in place. It unpauses, clears gameOvered, hides the
            // record panel and blur, and refills health, while curScore is kept. It also disables
            // the video button, so a revive can happen once per scene load.
            scrGameManager._Instance.PlayTapsell(() =>
            {
                Time.timeScale = 1;
                gameOvered = false;
                recordVideoButton.interactable = false;
                recordResultPanelGameObject.SetActive(false);

                blureOptimized.enabled = false;
                curHealth = maxHealt;
                healthBarContentImage.fillAmount = 1;
            });
        });

        if (!GameStateScript.isInMiniGameFromOutOfGame && GameStateScript.countGameOver >= 2)
        {
            skipBtn.SetActive(true);
        }

        // The tutorial shows only in story mode and only while showTutorial_Lamp is false; setting
        // the flag here stops it from showing again. The single & evaluates both operands but
        // gives the same result as &&.
        if (!scrGameManager._Instance.showTutorial_Lamp & !GameStateScript.isInMiniGameFromOutOfGame)
        {
            scrGameManager._Instance.showTutorial_Lamp = true;
            panelTou.SetActive(true);
            game.SetActive(false);
        }
        else
        {
            panelTou.SetActive(false);
        }
    }

    private void Update()
    {
        // Once a timer reaches toNormalSpeedTime it stops counting, and ToNormalSpeed runs every
        // frame until SpeedUp or SpeedDown resets it to 0. With toNormalSpeedTime 4, a boosted
        // wire returns to normalSpeed about 4 seconds after the boost.
        for (int i = 0; i < toNormalSpeedCurTime.Length; i++)
        {
            if (toNormalSpeedCurTime[i] >= toNormalSpeedTime)
            {
                ToNormalSpeed(i);
            }
            else
            {
                toNormalSpeedCurTime[i] += Time.deltaTime;
            }
        }
        if (!GameStateScript.isInMiniGameFromOutOfGame && curScore >= 20 && !solved)
        {
            solved = true;
            GameStateScript.isMiniGameLampsSolved = true;
            GameStateScript.isMiniGameLampsOpened = true;
            if (!isInSolveProcess)
            {
                StartCoroutine(SolveIEnumerator());
            }
        }
    }
    /// <summary>
    /// WaitForSeconds counts scaled time, so the 2.5 second pause before loading "EndStoryBoard"
    /// only passes while Time.timeScale is above 0.
    /// </summary>
    IEnumerator SolveIEnumerator()
    {
        isInSolveProcess = true;
        winAudioSource.Play();

        yield return new WaitForSeconds(2.5f);
        SceneManagerScript.instance.LoadScene("EndStoryBoard");
    }

    public void NextLevel()
    {
        solved = true;
        GameStateScript.isMiniGameLampsSolved = true;
        GameStateScript.isMiniGameLampsOpened = true;
        if (!isInSolveProcess)
        {
            StartCoroutine(SolveIEnumerator());
        }
    }

    public void SpeedUp(int index)
    {
        curWireSpeeds[index] = upSpeed;
        toNormalSpeedCurTime[index] = 0;
    }
    public void SpeedDown(int index)
    {
        curWireSpeeds[index] = downSpeed;
        toNormalSpeedCurTime[index] = 0;
    }
    public void ToNormalSpeed(int index)
    {
        curWireSpeeds[index] = normalSpeed;
    }

    public float GetCurWireSpeed(int index)
    {
        return curWireSpeeds[index];
    }

    /// <summary>
    /// Each call takes one point of health, or all of it when full is true. For example, with
    /// maxHealt 4, two hits give a bar fill of 2 / 4 = 0.5.
    /// </summary>
    public void ReduceHealth(bool full = false)
    {
        if (solved)
        {
            return;
        }
        curHealth--;
        if (full)
        {
            curHealth = 0;
        }
        healthBarContentImage.fillAmount = (float)curHealth / maxHealt;
        if (curHealth <= 0)
        {
            // In the out-of-game mode, the first game over only shows the help info tracked at
            // index 4 of helpInfoDisplayed and pays nothing; later game overs show the record
            // panel.
            if (GameStateScript.isInMiniGameFromOutOfGame)
            {
                if (!gameOvered)
                {
                    gameOvered = true;
                    scoreText.text = curScore + string.Empty;

                    if (!GameStateScript.helpInfoDisplayed[4])
                    {
                        helpInfoGameObject.SetActive(true);
                        GameStateScript.helpInfoDisplayed[4] = true;
                    }
                    else
                    {
                        blureOptimized.enabled = true;
                        recordResultPanelGameObject.SetActive(true);
                        // A new best score pays its full value in gems and becomes the record.
                        // Otherwise integer division pays a quarter, e.g. 13 / 4 = 3.
                        if (curScore > GameStateScript.maxMiniGameLampsScore)
                        {
                            scrGameManager._Instance.AddGem(curScore);
                            GameStateScript.maxMiniGameLampsScore = curScore;
                        }
                        else
                        {
                            scrGameManager._Instance.AddGem(curScore / 4);
                        }
                    }

                    Time.timeScale = 0;
                }
            }
            else
            {
                if (!gameOvered && !solved)
                {
                    gameOvered = true;

                    GameStateScript.countGameOver++;
                    blureOptimized.enabled = true;
                    normalResultPanelGameObject.SetActive(true);
                    Time.timeScale = 0;
                }
            }
        }
    }

    public void AddScore()
    {
        if (solved)
        {
            return;
        }
        curScore++;
        curScoreText.text = curScore + string.Empty;
    }

    public void StartGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MiniGameLamps");
    }

}
