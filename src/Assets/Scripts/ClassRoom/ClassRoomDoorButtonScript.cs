/*
 * Handles the classroom exit. If the bag has been watched, it loads SchoolHall directly. Otherwise
 * Obnezo speaks for 11.5 seconds, and then the runner tutorial loads with the before-runner audio
 * source and the value 7 passed along.
 */
using UnityEngine;
using System.Collections;

public class ClassRoomDoorButtonScript : TargetButtonScript 
{
    public AudioSource ifIFoundHimPart1AudioSource;
    public Animator obnezoAnimator;

    public AudioSource beforRunnerSFXAudioSource;

    protected override void Reached()
    {
        base.Reached();
        if (GameStateScript.isBagWatched)
        {
            SceneManagerScript.instance.LoadScene("SchoolHall");
        }
        else
        {
            StartCoroutine(IfIFoundHimIEnumerator());
        }
    }

    IEnumerator IfIFoundHimIEnumerator()
    {
        // isInDialog stays true for the full 11.5-second line and is cleared just before the scene
        // load is requested.
        ObnezoCharacterScript.instance.isInDialog = true;
        ifIFoundHimPart1AudioSource.Play();
        obnezoAnimator.SetTrigger("IfIFoundHimTalkingPart1");
        yield return new WaitForSeconds(11.5f);
        ObnezoCharacterScript.instance.isInDialog = false;
        SceneManagerScript.instance.LoadSceneWithAudioSource("MiniGameRunnerTutorial", beforRunnerSFXAudioSource, 7);
    }

}
