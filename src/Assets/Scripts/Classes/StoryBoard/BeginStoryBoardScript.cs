/*
 * Waits 31 seconds after the scene starts, then loads NamazKhane through
 * SceneManagerScript.LoadSceneWithLoadingScene.
 */
using System.Collections;
using UnityEngine;

public class BeginStoryBoardScript : MonoBehaviour
{
    void Start ()
    {
        StartCoroutine(EndingEnumerator());
    }

    void Update ()
    {
	
	}

    IEnumerator EndingEnumerator ()
    {
        yield return new WaitForSeconds(31f);
        SceneManagerScript.instance.LoadSceneWithLoadingScene("NamazKhane");
    }
}
