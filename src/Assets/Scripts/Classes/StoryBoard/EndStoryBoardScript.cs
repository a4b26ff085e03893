using System.Collections;
using UnityEngine;

public class EndStoryBoardScript : MonoBehaviour
{
	void Start ()
    {
        StartCoroutine(EndingEnumerator());
		
        GameStateScript.showVellera = true;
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
