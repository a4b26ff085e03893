/*
 * Plays the hamkelasi conversation once. In OnStart, if
 * GameStateScript.isTalkedWithHamkelasiInSchool is already set, both hamkelasi objects and this
 * button are deactivated. Otherwise, reaching the button hides it and plays five parts that
 * alternate between Obnezo and the two hamkelasi, each part pairing an audio clip with an animator
 * trigger. isInDialog stays true throughout.
 */
using System.Collections;
using UnityEngine;

public class SchoolHamkelasiButtonScript : TargetButtonScript
{
    public Animator obnezoAnimator;
    public Animator hamkelasi1Animator;
    public Animator hamkelasi2Animator;

    public AudioSource iSayToTeacherPart1AudioSource;
    public AudioSource iSayToTeacherPart2AudioSource;
    public AudioSource iSayToTeacherPart3AudioSource;
    public AudioSource iSayToTeacherPart4AudioSource;
    public AudioSource iSayToTeacherPart5AudioSource;

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Checking this in OnStart means that coming back to the scene after the dialog does not
        // offer it again.
        if(GameStateScript.isTalkedWithHamkelasiInSchool)
        {
            hamkelasi1Animator.gameObject.SetActive(false);
            hamkelasi2Animator.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void Reached()
    {
        base.Reached();
        buttonComponent.targetGraphic.enabled = false;
        buttonComponent.enabled = false;
        StartCoroutine(PlayObnezoAndHamkelasiDialog());
    }

    IEnumerator PlayObnezoAndHamkelasiDialog ()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        iSayToTeacherPart1AudioSource.Play();
        obnezoAnimator.SetTrigger("ISayToTeacherTalkingPart1");
        yield return new WaitForSeconds(2.5f);
        iSayToTeacherPart2AudioSource.Play();
        hamkelasi1Animator.SetTrigger("ISayToTeacherTalkingPart2");
        yield return new WaitForSeconds(4);
        iSayToTeacherPart3AudioSource.Play();
        obnezoAnimator.SetTrigger("ISayToTeacherTalkingPart3");
        yield return new WaitForSeconds(5.5f);
        iSayToTeacherPart4AudioSource.Play();
        hamkelasi2Animator.SetTrigger("ISayToTeacherTalkingPart4");
        yield return new WaitForSeconds(3f);
        iSayToTeacherPart5AudioSource.Play();
        obnezoAnimator.SetTrigger("ISayToTeacherTalkingPart5");
        yield return new WaitForSeconds(14.3f);
        // Both changes happen only at 2.5 + 4 + 5.5 + 3 + 14.3 = 29.3 seconds. If the object is
        // destroyed earlier, the coroutine stops and neither flag changes.
        GameStateScript.isTalkedWithHamkelasiInSchool = true;
        ObnezoCharacterScript.instance.isInDialog = false;
    }
}
