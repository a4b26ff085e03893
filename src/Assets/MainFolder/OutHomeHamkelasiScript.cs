/*
 * One-time cutscene after the plumber game. The classmate walks right at 1.5 units per second
 * while the player is locked in dialog and moved far away. A clip plays after 2.5 seconds, and 7
 * seconds later the flag is set and OutHome reloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutHomeHamkelasiScript : MonoBehaviour {

    public Animator animatorComponent;

    public AudioSource audioSourceComponent;

    void Start()
    {
        audioSourceComponent = GetComponent<AudioSource>();

        if (!GameStateScript.isMiniGamePlumberSolved || GameStateScript.isHamkelasiWalkedInOutHome)
        {
            Destroy(this.gameObject);
        }
        else
        {
            animatorComponent.SetTrigger("Walk");
            ObnezoCharacterScript.instance.isInDialog = true;

            ObnezoCharacterScript.instance.transform.position = new Vector3(10000 ,10000);

            StartCoroutine(LoadOutHomeAgainIEnumerator());
        }
    }

    // Update is called once per frame
    void Update () {
        transform.position += new Vector3(1.5f * Time.deltaTime,0,0);
	}

    IEnumerator LoadOutHomeAgainIEnumerator()
    {
        yield return new WaitForSeconds(2.5f);
        audioSourceComponent.Play();

        yield return new WaitForSeconds(7.0f);

        // Setting isHamkelasiWalkedInOutHome before reloading makes Start destroy this object on
        // the next load, so the cutscene does not loop.
        GameStateScript.isHamkelasiWalkedInOutHome = true;
        ObnezoCharacterScript.instance.isInDialog = false;

        SceneManagerScript.instance.LoadScene("OutHome");
    }
}
