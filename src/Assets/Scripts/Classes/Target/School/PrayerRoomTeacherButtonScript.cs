/*
 * When reached, hides its own button and plays a four-part exchange between Obnezo and the
 * teacher, pairing each animator trigger with its audio clip at fixed delays.
 * ObnezoCharacterScript.isInDialog stays true for the whole sequence.
 * GameStateScript.isTalkedWithTeacher is set only after the last part, 6.5 + 5 + 11 + 11.5 = 34
 * seconds after the first line.
 */
using System.Collections;
using UnityEngine;

public class PrayerRoomTeacherButtonScript : TargetButtonScript
{
    public Animator teacherAnimator;
    public Animator obnezoAnimator;

    public AudioSource weLostMoneyPart1AudioSource;
    public AudioSource weLostMoneyPart2AudioSource;
    public AudioSource weLostMoneyPart3AudioSource;
    public AudioSource weLostMoneyPart4AudioSource;

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void Reached()
    {
        base.Reached();
        // Disabling both the Button and its graphic keeps the dialog from being started a second
        // time while it is still playing.
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        StartCoroutine(PlayDialogWithObnezo());
    }

    IEnumerator PlayDialogWithObnezo ()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        obnezoAnimator.SetTrigger("WeLostMoneyTalkingPart1");
        weLostMoneyPart1AudioSource.Play();
        yield return new WaitForSeconds(6.5f);
        teacherAnimator.SetTrigger("WeLostMoneyTalkingPart2");
        weLostMoneyPart2AudioSource.Play();
        yield return new WaitForSeconds(5);
        obnezoAnimator.SetTrigger("WeLostMoneyTalkingPart3");
        weLostMoneyPart3AudioSource.Play();
        yield return new WaitForSeconds(11);
        teacherAnimator.SetTrigger("WeLostMoneyTalkingPart4");
        weLostMoneyPart4AudioSource.Play();
        yield return new WaitForSeconds(11.5f);
        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isTalkedWithTeacher = true;
    }
}
