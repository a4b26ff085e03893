/*
 * Drives a yes/no choice panel whose outcome depends on the current scene name. In ClassRoom it
 * puts Obnezo in dialog at start. There, yes marks the bag watched and fades out, shows the bag
 * canvas, fades back in and closes the panel about two seconds later, while no closes it at once.
 * In OutHome, either answer records the election and closes the panel, and yes also sets going to
 * school with the hamkelasi. The clicked flag makes only the first click on either button count.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

using UnityStandardAssets.ImageEffects;

public class ElectionScript : MonoBehaviour
{
    public Button yesButton;
    public Button noButton;
    public BlurOptimized blurOptimizedEffect;

    public GameObject bagCanvasGameObject;

    bool clicked = false;
    /// <summary>
    /// When true, DoEnd clears isInDialog. The ClassRoom yes path sets it false, so Obnezo stays in
    /// dialog after the panel closes.
    /// </summary>
    bool shouldDeActiveIsInDialog = true;

    void Start ()
    {
        switch (SceneManagerScript.instance.GetSceneName())
        {
            case "ClassRoom":
                ObnezoCharacterScript.instance.isInDialog = true;
                break;
            case "OutHome":
                break;
        }
        yesButton.onClick.AddListener(() => {
            if (clicked) return;
            clicked = true;
            switch (SceneManagerScript.instance.GetSceneName())
            {
                case "ClassRoom":
                    // DoEnd is not called here, because deactivating this object would stop the
                    // fade coroutine. The coroutine calls DoEnd itself when it finishes.
                    DoYesInClassRoom();
                    break;
                case "OutHome":
                    DoYesInOutHome();
                    DoEnd();
                    break;
            }
        });
	
        noButton.onClick.AddListener(() => {
            if (clicked) return;
            clicked = true;
            switch (SceneManagerScript.instance.GetSceneName())
            {
                case "ClassRoom":
                    DoNoInClassRoom();
                    DoEnd();
                    break;
                case "OutHome":
                    DoNoInOutHome();
                    DoEnd();
                    break;
            }
        });
	}

    void Update ()
    {
	
	}

    void DoYesInClassRoom()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        shouldDeActiveIsInDialog = false;
        GameStateScript.isBagWatched = true;
		StartCoroutine(DoYesInClassRoomIEnumerator());
    }

    void DoNoInClassRoom()
    {
		
    }
	
    void DoYesInOutHome()
    {
        GameStateScript.isGoToSchoolWithHamkelasiHa = true;
        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isOutHomeElectionElected = true;
    }

    void DoNoInOutHome()
    {
        GameStateScript.isOutHomeElectionElected = true;
    }

    void DoEnd()
    {
        blurOptimizedEffect.enabled = false;
        ObnezoCharacterScript.instance.isInDialog = !shouldDeActiveIsInDialog;
        gameObject.SetActive(false);
    }

    IEnumerator DoYesInClassRoomIEnumerator()
    {
        SceneManagerScript.instance.FadeOutScreen();
        yield return new WaitForSeconds(1f);
        bagCanvasGameObject.SetActive(true);
        SceneManagerScript.instance.FadeInScreen();
        yield return new WaitForSeconds(1f);
        DoEnd();
    }
}
