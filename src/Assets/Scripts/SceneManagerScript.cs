/*
 * Fades a full-screen image to cover scene changes, drives scene loading through coroutines, and
 * records the player character's position per scene in GameStateScript. When a scene starts, the
 * image is set opaque and fades out, and loadComplated becomes true once it is clear. Each load
 * first fades the image back to opaque, blocks the character with isInDialog during the fade, then
 * calls SceneManager.LoadScene. The last position in each scene is stored under that scene's name
 * for the save manager to persist. A dedicated LoadingScene only forwards to the scene name left
 * in GameStateScript.loadWantSceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneManagerScript : MonoBehaviour {

    /// <summary>
    /// Reassigned in every Awake, so it points at the newest instance, normally the one in the
    /// current scene.
    /// </summary>
    public static SceneManagerScript instance;
    /// <summary>
    /// Other scripts can read this to know whether the fade-in has finished. Each load or fade-out
    /// sets it back to false.
    /// </summary>
    [HideInInspector]
    public bool loadComplated = false;

    /// <summary>
    /// The fade overlay. It is found in Start at the first child of this object's first child, and
    /// its alpha runs from 0 (clear) to 1 (covering).
    /// </summary>
    Image blackScreenImage;


    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start() {


        // LoadingScene only forwards to the scene chosen in LoadSceneWithLoadingScene. It returns
        // before the overlay lookup, so blackScreenImage stays unset in that scene.
        if (GetSceneName() == "LoadingScene")
        {
            SceneManager.LoadScene(GameStateScript.loadWantSceneName);
            return;
        }



        loadComplated = false;
        blackScreenImage = transform.GetChild(0).GetChild(0).GetComponent<Image>();
        // Starts fully opaque so the new scene is hidden until the fade-in below clears it.
        blackScreenImage.color = new Color(1f, 1f, 1f, 1f);

        FadeInScreen();

	}
	
	// Update is called once per frame
	void Update () {
		
	}


    /// <summary>
    /// Starts the fade-out coroutine, then records the character's current position under the name
    /// of the scene being left. The coroutine yields before it loads anything, so GetSceneName here
    /// still returns the old scene.
    /// </summary>
    public void LoadScene(string sceneName){
        StartCoroutine(LoadSceneIEnumerator(sceneName));

        if (ObnezoCharacterScript.instance != null)
        {
            // Positions are stored only when both x and y are within 100 units of the origin. A
            // character at x = 150 leaves the earlier stored entry unchanged.
            if (Mathf.Abs(ObnezoCharacterScript.instance.transform.position.x) < 100f)
            {
                if (Mathf.Abs(ObnezoCharacterScript.instance.transform.position.y) < 100f)
                {
                    if (GameStateScript.obnezoLastPositions.ContainsKey(GetSceneName()))
                    {
                        GameStateScript.obnezoLastPositions[GetSceneName()] = ObnezoCharacterScript.instance.transform.position;
                    }
                    else
                    {
                        GameStateScript.obnezoLastPositions.Add(GetSceneName(), ObnezoCharacterScript.instance.transform.position);
                    }
                }
            }
        }


    }

    /// <summary>
    /// Two-step load: the target is stored in GameStateScript, LoadingScene is loaded, and that
    /// scene's Start then loads the target.
    /// </summary>
    public void LoadSceneWithLoadingScene(string sceneName)
    {
        GameStateScript.loadWantSceneName = sceneName;
        LoadScene("LoadingScene");
    }

    public void LoadSceneWithAudioSource(string sceneName, AudioSource audioSource, float delayInSeconds)
    {
        StartCoroutine(LoadSceneWithAudioSourceIEnumerator(sceneName, audioSource, delayInSeconds));
    }

    /// <summary>
    /// Reloads the active scene through LoadScene, so the position is also recorded and the same
    /// fade is shown.
    /// </summary>
    public void RestartScene(){
        LoadScene(GetSceneName());
    }


    public string GetSceneName()
    {
        return SceneManager.GetActiveScene().name;
    }


    public void FadeInScreen()
    {
        StartCoroutine(FadeInScreenIEnumerator());
    }
    public void FadeOutScreen()
    {
        StartCoroutine(FadeOutScreenIEnumerator());
    }



    /// <summary>
    /// Fades the overlay to opaque, then loads. Each of the 50 steps adds 0.02 alpha (50 × 0.02 =
    /// 1) after three end-of-frame waits, so the fade lasts about 150 frames.
    /// </summary>
    IEnumerator LoadSceneIEnumerator(string sceneName){
        loadComplated = false;

        if (ObnezoCharacterScript.instance != null)
        {
            // Blocks the character while the fade runs and clears the flag just before the scene
            // switch.
            ObnezoCharacterScript.instance.isInDialog = true;
        }
        

        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForEndOfFrame();             
            yield return new WaitForEndOfFrame();      
            yield return new WaitForEndOfFrame();      


            blackScreenImage.color = new Color(blackScreenImage.color.r, blackScreenImage.color.g, blackScreenImage.color.b, blackScreenImage.color.a + 0.02f);
        }

        if (ObnezoCharacterScript.instance != null)
        {
            ObnezoCharacterScript.instance.isInDialog = false;
        }


        SceneManager.LoadScene(sceneName);

    }


    /// <summary>
    /// Plays the given clip, fades to opaque in 50 steps of at least one frame each, then waits
    /// delayInSeconds more before loading, which gives the sound time to play.
    /// </summary>
    IEnumerator LoadSceneWithAudioSourceIEnumerator(string sceneName, AudioSource audioSource, float delayInSeconds)
    {
        loadComplated = false;

        audioSource.Play();

        if (ObnezoCharacterScript.instance != null)
        {
            ObnezoCharacterScript.instance.isInDialog = true;
        }



        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.001f);


            blackScreenImage.color = new Color(blackScreenImage.color.r, blackScreenImage.color.g, blackScreenImage.color.b, blackScreenImage.color.a + 0.02f);
        }


        yield return new WaitForSeconds(delayInSeconds);
        if (ObnezoCharacterScript.instance != null)
        {
            ObnezoCharacterScript.instance.isInDialog = false;
        }



        SceneManager.LoadScene(sceneName);
    }

    /// <summary>
    /// Lowers alpha by 0.02 fifty times, from 1 down to 0. Each WaitForSeconds(0.001f) lasts at
    /// least a frame.
    /// </summary>
    IEnumerator FadeInScreenIEnumerator()
    {



        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.001f);


            blackScreenImage.color = new Color(blackScreenImage.color.r, blackScreenImage.color.g, blackScreenImage.color.b, blackScreenImage.color.a - 0.02f);
        }

        // Sets alpha to exactly 0 so rounding from the repeated subtraction leaves no faint tint,
        // then reports the scene as ready.
        blackScreenImage.color = new Color(1f, 1f, 1f, 0f);
        loadComplated = true;

    }


    /// <summary>
    /// Fades to opaque without loading a scene and leaves loadComplated false, so the overlay stays
    /// up until something fades it in again.
    /// </summary>
    IEnumerator FadeOutScreenIEnumerator()
    {

        loadComplated = false;
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(0.001f);


            blackScreenImage.color = new Color(blackScreenImage.color.r, blackScreenImage.color.g, blackScreenImage.color.b, blackScreenImage.color.a + 0.02f);
        }

        blackScreenImage.color = new Color(1f, 1f, 1f, 1f);

    }


}
