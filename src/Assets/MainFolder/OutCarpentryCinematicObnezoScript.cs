/*
 * Walks the character right at 2 units per second until its x reaches -3.6, then stops the walk
 * animation and, one second later, loads the OutCarpentry scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutCarpentryCinematicObnezoScript : MonoBehaviour {

    public Animator obnezoAnimator;

    /// <summary>
    /// Set once the stop point is reached, so movement ends and the coroutine starts a single time.
    /// </summary>
    private bool stopped = false;

	// Use this for initialization
	void Start () {
        obnezoAnimator.SetBool("isInWalk", true);
	}
	
	// Update is called once per frame
	void Update () {
		if((transform.position.x >= -3.6f) && (!stopped))
        {
            stopped = true;
            obnezoAnimator.SetBool("isInWalk", false);
            StartCoroutine(ReachedIEnumerator());
        } else if(!stopped)
        {
            transform.position += new Vector3(2.0f * Time.deltaTime, 0);
        }
	}

    IEnumerator ReachedIEnumerator()
    {
        yield return new WaitForSeconds(1f);
        SceneManagerScript.instance.LoadScene("OutCarpentry");
    }
}
