/*
 * Runs the runner's HUD. At start it decides whether the tutorial shows or play begins at once,
 * and it keeps the distance and kill counts up to date. When
 * GameStateScript.isInMiniGameFromOutOfGame is false, three kills mark the mini game solved and
 * opened and load SchoolHall. On a loss that flag picks the record panel with gem awards or the
 * plain lose panel, and either path stops the music and pauses time. Restart buttons reset time
 * scale and reload MiniGameRunner.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Manager_HUD : MonoBehaviour {
    public static Manager_HUD Instance;

    public int RunDistance;
    public int EnemyKills;

    public Text TextRunDistance;
    public Text TextEnemyKills;

    public Text TextRunDistance_Final;
    public Text TextEnemyKills_Final;

    public Transform Panel_Lose;
    public Transform Panel_Hud;
    public Transform Panel_Tutorial;

    public Button gamveOverRestartButton;
    public Button recordRestartButton;
    public GameObject recordResultPanel;

    public bool HideLosePanelOnStart = true;
    public bool ShowHudPanelOnStart = true;

    public Image Healthbar;

    public Animator MedalKill;

    public Text recordPanelScoreText;

	// Use this for initialization
    void Awake()
    {
        Instance = this;
    }

	void Start ()
	{
	    if (HideLosePanelOnStart)
	    {
	        Panel_Lose_Hide();
	    }
        
        if (ShowHudPanelOnStart)
        {
            // The HUD appears 1.7 seconds after start rather than at once.
            Invoke("Panel_HUD_Show", 1.7f);
        }

	    if (Manager_Gameplay.Instance.ShowTutorialOnStart)
	    {
	        Panel_Tutorial_Show();
	    }
	    else
	    {
	        Panel_Tutorial_Hide();
	        // Without a tutorial play begins here, and with one Playing stays false until
	        // Game_Play is called.
	        Manager_Gameplay.Instance.Game_Play();
	    }

        //subscribe to the button click
        gamveOverRestartButton.onClick.AddListener(() =>
        {
            //This code will execute when the button is clicked.
            Time.timeScale = 1;
            // Time scale goes back to 1 before loading, because the loss set it to 0 and it
            // persists across scenes.
            SceneManagerScript.instance.LoadScene("MiniGameRunner");
        });

        //subscribe to the button click
        recordRestartButton.onClick.AddListener(() =>
        {
            //This code will execute when the button is clicked.
            Time.timeScale = 1;

            SceneManagerScript.instance.LoadScene("MiniGameRunner");
        });
    }

    //UPDATE-->
    void FixedUpdate()
    {
        // RunDistance is written each frame by Controller_Player, and the texts refresh on each
        // physics step.
        TextRunDistance.text = RunDistance.ToString();
        TextEnemyKills.text = EnemyKills.ToString();

        // Setting the solved flag makes this condition fail afterward, so the scene load is
        // requested only once.
        if (!GameStateScript.isInMiniGameFromOutOfGame && !GameStateScript.isMiniGameRunnerSolved && EnemyKills >= 3)
        {
            GameStateScript.isMiniGameRunnerSolved = true;
            GameStateScript.isMiniGameRunnerOpened = true;

            SceneManagerScript.instance.LoadScene("SchoolHall");
        }
    }

    public void Panel_Lose_Show()
    {
        if (GameStateScript.isInMiniGameFromOutOfGame)
        {
            recordPanelScoreText.text = EnemyKills + "";

            // A new best awards gems equal to that best, and otherwise a quarter of the stored
            // best is awarded.
            if (EnemyKills > GameStateScript.maxMiniGameRunnerScore)
            {
                GameStateScript.maxMiniGameRunnerScore = EnemyKills;

                scrGameManager._Instance.AddGem(GameStateScript.maxMiniGameRunnerScore);
            }
            else
            {
                scrGameManager._Instance.AddGem(GameStateScript.maxMiniGameRunnerScore / 4);
            }

            recordResultPanel.SetActive(true);

            Manager_Audio.Instance.Mute = true;
            Manager_Audio.Instance.BackgroundMusicStop();

            Panel_HUD_Hide();

            TextRunDistance_Final.text = RunDistance.ToString();
            TextEnemyKills_Final.text = EnemyKills.ToString();

            // Time scale 0 freezes time-driven movement until a restart button sets it back.
            Time.timeScale = 0;
        }
        else if (!Panel_Lose.gameObject.activeSelf)
        {
            Manager_Audio.Instance.Mute = true;
            Manager_Audio.Instance.BackgroundMusicStop();

            Panel_HUD_Hide();

            Panel_Lose.gameObject.SetActive(true);

            TextRunDistance_Final.text = RunDistance.ToString();
            TextEnemyKills_Final.text = EnemyKills.ToString();

            Time.timeScale = 0;
        }
    }

    public void Panel_Lose_Hide()
    {
        Panel_Lose.gameObject.SetActive(false);
    }

    public void Panel_HUD_Show()
    {
        Panel_Hud.gameObject.SetActive(true);
    }   
    
    public void Panel_HUD_Hide()
    {
        Panel_Hud.gameObject.SetActive(false);
    }

    public void Panel_Tutorial_Show()
    {
        Panel_Tutorial.gameObject.SetActive(true);
    }  

    public void Panel_Tutorial_Hide()
    {
        // Hiding the tutorial also starts the music, including the hide that Start does when no
        // tutorial is shown.
        Manager_Audio.Instance.BackgroundMusicPlay();

        Panel_Tutorial.gameObject.SetActive(false);
    }   
    
    public void Healthbar_Update(float _healthValue)
    {
        // Health from 0 to 100 maps to a fill from 0 to 1, so 65 gives 0.65.
        Healthbar.fillAmount = _healthValue / 100;
    }
}
