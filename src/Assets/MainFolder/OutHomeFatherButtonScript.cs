/*
 * Drives the farm conversation with the father. OnStart picks a state from GameStateScript flags:
 * the button is hidden after the first talk until planting is solved, and hidden once the second
 * talk has happened. On the first visit after planting is solved, the father is removed and the
 * second dialog starts by itself. Reaching the button hides it and runs dialog part 1 or part 2.
 * Part 1 is a timed exchange of four clips and animator triggers that holds the player in dialog
 * until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class OutHomeFatherButtonScript : TargetButtonScript
{
    public Animator fatherAnimator;

    public Animator obnezoAnimator;


    public AudioSource hiFatherPart1AudioStudio;
    public AudioSource hiFatherPart2AudioStudio;
    public AudioSource hiFatherPart3AudioStudio;
    public AudioSource hiFatherPart4AudioStudio;

    public AudioSource comeToFarmingPart1AudioSource;


    protected override void OnStart()
    {
        base.OnStart();

        fatherAnimator.SetTrigger("WorkingInFarm");

        if (GameStateScript.isTalkedWithFatherPart1 && !GameStateScript.isMiniGamePlantingSolved)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
        else if (GameStateScript.isTalkedWithFatherPart2)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
        else if (GameStateScript.isMiniGamePlantingSolved && !GameStateScript.isTalkedWithFatherPart2)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            fatherAnimator.gameObject.SetActive(false);
            StartCoroutine(DisplayDialogPart2());
        }

        // Runs after the branch above, so once planting is solved the father object is destroyed
        // on every visit, not only the one that starts part 2.
        if (GameStateScript.isMiniGamePlantingSolved)
        {
            Destroy(fatherAnimator.gameObject);
        }
    }

    protected override void Reached()
    {
        base.Reached();

        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;

        if (!GameStateScript.isTalkedWithFatherPart1)
        {
            StartCoroutine(DisplayDialogPart1());
        }
        else
        {
            StartCoroutine(DisplayDialogPart2());
        }
    }

    IEnumerator DisplayDialogPart1()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        hiFatherPart1AudioStudio.Play();
        obnezoAnimator.SetTrigger("HiFatherTalkingPart1");

        // The waits of 4, 12, 3 and 8 seconds keep the player in dialog for 27 seconds in total.
        yield return new WaitForSeconds(4);

        hiFatherPart2AudioStudio.Play();
        fatherAnimator.SetTrigger("HiFatherTalkingPart2");

        yield return new WaitForSeconds(12);

        obnezoAnimator.SetTrigger("HiFatherTalkingPart3");
        hiFatherPart3AudioStudio.Play();

        yield return new WaitForSeconds(3);

        fatherAnimator.SetTrigger("HiFatherTalkingPart4");
        hiFatherPart4AudioStudio.Play();

        yield return new WaitForSeconds(8);

        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isTalkedWithFatherPart1 = true;
        Destroy(buttonComponent.gameObject);
    }

    IEnumerator DisplayDialogPart2()
    {
        // The flag is set before the clip plays, so leaving the scene mid-clip still counts the
        // second talk as done.
        GameStateScript.isTalkedWithFatherPart2 = true;
        comeToFarmingPart1AudioSource.Play();

        yield return new WaitForSeconds(6.5f);
    }
}
