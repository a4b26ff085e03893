/*
 * Runs the carpentry cutting mini-game by instantiating one item from cutItems at a time, showing
 * the remaining-mistakes bar and reacting when Solved or Failed is called. When started from the
 * menu, it begins at the chosen level; on success it shows a timed result panel, unlocks the next
 * level and pauses. In the story flow it steps through the first three items and then loads the
 * Carpentry scene. The panels pause the game with Time.timeScale 0, so the button handlers set it
 * back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class MiniGameCarpetryManagerScript : MonoBehaviour {
	public static MiniGameCarpetryManagerScript instance;

	public AudioSource youDoFalseAudioSource;

	public MiniGameCarpetryCutItemScript[] cutItems;

	public GameObject successResultPanelGameObject;
	public BlurOptimized blureOptimized;
	public Text successTimeText;
	public Button successRestartButton;
	public Button successHomeButton;
	public Button successNextLevelButton;
	public GameObject skipGameBtn ;

	public GameObject gameOverPanelGameObject;
	public Button gameOverHomeButton;
	public Button gameOverRestartButton;

	/// <summary>
	/// The content image component of health bar.
	/// </summary>
	public Image healthBarContentImage;

	public AudioSource winAudioSource;

	MiniGameCarpetryCutItemScript curItem;
	int curItemIndex = 0;
	bool isInSolveProgress = false, isInFailedProgress = false;
	float curSolveTime;

	void Awake () {
		instance = this;
	}

	void Start () {
		if(GameStateScript.isInMiniGameFromOutOfGame){
			// Starts at the level picked in the menu; in the story flow the index stays 0.
			curItemIndex = GameStateScript.levelMiniGameCaroetryWantLoadFromMenu;
		}
		ReloadCurItem ();

		if(!GameStateScript.isInMiniGameFromOutOfGame){
			gameOverHomeButton.gameObject.SetActive (false);
			// With the home button hidden, the restart button is moved to local x 0 so it stands
			// alone in the panel.
			gameOverRestartButton.transform.localPosition = new Vector3 (0, gameOverRestartButton.transform.localPosition.y, gameOverRestartButton.transform.localPosition.z);
		}

		successHomeButton.onClick.AddListener (() => {
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene ("FirstMenu");
		});
		successRestartButton.onClick.AddListener(()=>{
			Time.timeScale = 1;
			blureOptimized.enabled = false;
			successResultPanelGameObject.SetActive (false);

			// Restart replays the same index and resets the timer.
			curSolveTime = 0;
			ReloadCurItem ();
		});
		successNextLevelButton.onClick.AddListener (() => {
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");
		});
		gameOverHomeButton.onClick.AddListener(()=>{
			MiniGameCarpetryCutItemScript.instance.enabled = false;
			Time.timeScale = 1;
			SceneManagerScript.instance.LoadScene("FirstMenu");
			print ("Click");
		});
		gameOverRestartButton.onClick.AddListener (()=>{
			Time.timeScale = 1;
			blureOptimized.enabled = false;
			gameOverPanelGameObject.SetActive (false);

			curSolveTime = 0;
			ReloadCurItem ();
		});
	}
		

	void Update () {
		// Uses scaled time, so the timer stops while a panel holds timeScale at 0.
		curSolveTime += Time.deltaTime;

		// Fraction of allowed mistakes left; with falseCutTime 3 and curFalseCutTime 1, the bar is
		// 2/3 full.
		healthBarContentImage.fillAmount = (curItem.falseCutTime - curItem.curFalseCutTime) / curItem.falseCutTime;
	}

	public void GoMainMenu(){
		Time.timeScale = 1;
		SceneManagerScript.instance.LoadScene("FirstMenu");
		print ("Click");
	}

    public void Solved() {
        winAudioSource.Play();
        if (GameStateScript.isInMiniGameFromOutOfGame)
        {
            blureOptimized.enabled = true;
            successResultPanelGameObject.SetActive(true);
            successTimeText.text = "ﻪﯿﻧﺎﺛ " + ((int)curSolveTime);

            // Unlocks the next level and rewards 200 gems only when this beats the highest opened
            // level. Solving index 2 with a max of 2 sets the max to 3, while replaying an older
            // level gives nothing.
            if (curItemIndex + 1 > GameStateScript.maxLevelOpenedInMiniGameCaroetry)
            {
                GameStateScript.maxLevelOpenedInMiniGameCaroetry = curItemIndex + 1;
                scrGameManager._Instance.AddGem(200);
            }
            
            Time.timeScale = 0;
        }
        else {
            // The story flow uses three items: indices 0 and 1 move on to the next item after a
            // delay, and index 2 ends the mini-game.
            if (curItemIndex + 1 < 3)
            {
                StartCoroutine(SolvedIEnumerator());
            }
            else
            {
                GameStateScript.isMiniGameCaroetrySolved = true;
                SceneManagerScript.instance.LoadScene("Carpentry");
            }
        }
	}

	public void Failed(){
		blureOptimized.enabled = true;
		gameOverPanelGameObject.SetActive (true);
		Time.timeScale = 0;

		// Counts failures so that ReloadCurItem can offer the skip button.
		GameStateScript.countGameOverCarpetry++;
	}

	public void NextLvl(){
		GameStateScript.isMiniGameCaroetrySolved = true;
		SceneManagerScript.instance.LoadScene ("Carpentry");
	}

	IEnumerator SolvedIEnumerator () {
		// This guard stops a second call during the 2.5 second wait from skipping a level.
		if (!isInSolveProgress) {
			isInSolveProgress = true;
			yield return new WaitForSeconds (2.5f);
			InstanceNewItem ();
			isInSolveProgress = false;
		}
	}

	IEnumerator FailedIEnumerator () {
		if (!isInFailedProgress) {
			youDoFalseAudioSource.Play();
			isInFailedProgress = true;
			yield return new WaitForSeconds (0f);
			ReloadCurItem ();
			isInFailedProgress = false;
		}
	}

	void InstanceNewItem () {
		if (curItem != null) {
			Destroy (curItem.gameObject);
		}
		// Destroys the old item before advancing; cutItems needs an entry at the new index.
		curItemIndex++;

		if (curItemIndex > GameStateScript.maxLevelOpenedInMiniGameCaroetry) {
			GameStateScript.maxLevelOpenedInMiniGameCaroetry = curItemIndex;
		}

		curItem = Instantiate(cutItems[curItemIndex]);
		// Puts the MiniGameCarpetryArreScript instance at the new item's arreStartWantPosition.
		MiniGameCarpetryArreScript.instance.transform.position = curItem.arreStartWantPosition;
	}

	void ReloadCurItem () {
		// After two or more failures in the story flow, the skip button appears.
		if(GameStateScript.countGameOverCarpetry >= 2 && !GameStateScript.isInMiniGameFromOutOfGame){
			skipGameBtn.SetActive(true);
		}

		if (curItem != null) {
			Destroy (curItem.gameObject);
		}

		curItem = Instantiate (cutItems [curItemIndex]);

		MiniGameCarpetryArreScript.instance.transform.position = curItem.arreStartWantPosition;

	}
}
