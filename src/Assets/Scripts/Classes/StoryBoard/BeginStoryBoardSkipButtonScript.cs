/*
 * Clicking the attached Button skips the wait by loading NamazKhane at once, through LoadScene
 * rather than LoadSceneWithLoadingScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BeginStoryBoardSkipButtonScript : MonoBehaviour
{
    Button buttonComponent;

    void Start()
    {
        buttonComponent = GetComponent<Button>();
        buttonComponent.onClick.AddListener(() =>
        {
            SceneManagerScript.instance.LoadScene("NamazKhane");
        });
    }

    void Update ()
    {
	
	}
}
