/*
 * On start, sets GameStateScript.showBazik and begins a 42-second timer. When the timer ends, it
 * marks the end storyboard as watched and then loads FirstMenu.
 */
using System.Collections;
using UnityEngine;

public class EndStoryBoardScript : MonoBehaviour
{
	void Start ()
    {
        StartCoroutine(EndingEnumerator());
		
        GameStateScript.showBazik = true;
        print("showVellera");
	}

    void Update ()
    {
	
	}

    IEnumerator EndingEnumerator ()
    {
        yield return new WaitForSeconds(42);
        GameStateScript.endStoryBoardWatched = true;
        SceneManagerScript.instance.LoadScene("FirstMenu");
    }
}
