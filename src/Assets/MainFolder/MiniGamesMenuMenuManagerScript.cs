/*
 * Builds the mini-game selection menu from GameStateScript progress. Start first locks each game
 * that is not yet open: its Button stops being interactable and the Image on its first child is
 * tinted light grey at about half opacity. It then attaches a click handler to every button,
 * locked ones included, and Unity does not invoke these while a button is non-interactable. Each
 * handler sets GameStateScript.isFromMenu and loads a scene through SceneManagerScript.instance.
 * The three level-based games also set the want…LevelPanel flags so that exactly one of them is
 * true before MiniGamesLevelsMenu opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MiniGamesMenuMenuManagerScript : MonoBehaviour {

	public Button electricButton;
	public Button plumerButton;
	public Button eggCollectButton;
	public Button careotryButton;
	public Button lampsButton;
	public Button cutTimberButton;
	public Button runnerButton;

	// Use this for initialization
	void Start () {
		
		// Electric, plumber and carpentry are unlocked by their stored highest opened level, where
		// zero means no level is open yet; the other four games use boolean flags.
		if (GameStateScript.maxLevelOpenedInMiniGameElectric == 0)
		{
			electricButton.interactable = false;
			// Assumes the button has at least one child carrying an Image; GetChild(0) throws when
			// there is no child.
			electricButton.transform.GetChild (0).gameObject.GetComponent<Image> ().color = new Color (0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}

		if (GameStateScript.maxLevelOpenedInMiniGamePlumber == 0)
		{
			plumerButton.interactable = false;
			plumerButton.transform.GetChild (0).gameObject.GetComponent<Image> ().color = new Color (0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}

		if (!GameStateScript.isMiniGameEggCollectOpened)
		{
			eggCollectButton.interactable = false;
			eggCollectButton.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}

		if (GameStateScript.maxLevelOpenedInMiniGameCaroetry == 0)
		{
			careotryButton.interactable = false;
			careotryButton.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}

		if (!GameStateScript.isMiniGameLampsOpened)
		{
			lampsButton.interactable = false;
			lampsButton.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}
		
		
		if (!GameStateScript.isMiniGameRunnerOpened)
		{
			runnerButton.interactable = false;
			runnerButton.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}
		
		
		if (!GameStateScript.isMiniGameCutTimberOpened)
		{
			cutTimberButton.interactable = false;
			cutTimberButton.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(0.78431374f, 0.78431374f, 0.78431374f, 0.5019607843137255f);
		}
		
		// All three panel flags are written, not just the chosen one, so a flag left from an
		// earlier choice cannot also be true.
		electricButton.onClick.AddListener (() => {
			GameStateScript.isFromMenu = true;
			GameStateScript.wantElectricLevelPanel = true;
			GameStateScript.wantCaroetryLevelPanel = false;
			GameStateScript.wantPlumberLevelPanel = false;
			SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");
		});
		
		plumerButton.onClick.AddListener (() => {
			GameStateScript.isFromMenu = true;
			GameStateScript.wantElectricLevelPanel = false;
			GameStateScript.wantCaroetryLevelPanel = false;
			GameStateScript.wantPlumberLevelPanel = true;
			SceneManagerScript.instance.LoadScene ("MiniGamesLevelsMenu");
		});


		
		eggCollectButton.onClick.AddListener(() => {
			GameStateScript.isFromMenu = true;
			SceneManagerScript.instance.LoadScene("MiniGameEggCollect");
		});

		careotryButton.onClick.AddListener(() => {
			GameStateScript.isFromMenu = true;

			GameStateScript.wantElectricLevelPanel = false;
			GameStateScript.wantCaroetryLevelPanel = true;
			GameStateScript.wantPlumberLevelPanel = false;
			SceneManagerScript.instance.LoadScene("MiniGamesLevelsMenu");
		});
		
		
		cutTimberButton.onClick.AddListener(() => {
			GameStateScript.isFromMenu = true;
			SceneManagerScript.instance.LoadScene("MiniGameCutTimber");
		});

		lampsButton.onClick.AddListener(() => {
			GameStateScript.isFromMenu = true;
			SceneManagerScript.instance.LoadScene("MiniGameLamps");
		});

		runnerButton.onClick.AddListener(() => {
			GameStateScript.isFromMenu = true;
			SceneManagerScript.instance.LoadScene("MiniGameRunner");
		});
		
		// Time.timeScale persists across scene loads, so this makes time run at normal speed in
		// the menu whatever scale the previous scene left.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
