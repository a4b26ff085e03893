/*
 * Plays the second teacher conversation, available only after a bus or hamkelasi go-to-school
 * choice and before it has been played. Otherwise OnStart hides the button, the teacher and the
 * money. When reached, Obnezo speaks one of two variants chosen by isMiniGameEggCollectSolved, and
 * the money disappears partway through. The teacher answers after that, with isInDialog held for
 * the whole run.
 */
using System.Collections;
using UnityEngine;

public class SchoolTeacherButton2Script : TargetButtonScript
{
    public Animator teacherAnimator;
    public AudioSource weFoundedTheMoneyAudioSource;
    /// <summary>
    /// Index 0 is the line used when the egg-collect mini game is unsolved, and index 1 the line
    /// used when it is solved. The array needs at least two entries.
    /// </summary>
    public AudioSource[] iCanCollectSomeMoneyAudioSources;
    public Animator obnezoAnimator;
    public GameObject moneyGameObject;

    protected override void OnStart()
    {
        base.OnStart();
        if ((!GameStateScript.isGoToSchoolWithBus && !GameStateScript.isGoToSchoolWithHamkelasiHa) || GameStateScript.isTalkedWithTeacherInSchool2)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            teacherAnimator.gameObject.SetActive(false);
            moneyGameObject.SetActive(false);
        }
    }

    protected override void Reached()
    {
        base.Reached();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        StartCoroutine(DisplayDialog());
    }

    IEnumerator DisplayDialog()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        // The teacher starts speaking after 5.5 + 1.5 = 7 seconds in the solved branch, or 8 + 2.5
        // = 10.5 seconds otherwise. The teacher's line then adds 19 seconds.
        if (GameStateScript.isMiniGameEggCollectSolved)
        {
            obnezoAnimator.SetTrigger("ICanCollectSomeyMoneyType2Talking");
            iCanCollectSomeMoneyAudioSources[1].Play();
            yield return new WaitForSeconds(5.5f);
            moneyGameObject.SetActive(false);
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            obnezoAnimator.SetTrigger("ICanCollectSomeyMoneyType1Talking");
            iCanCollectSomeMoneyAudioSources[0].Play();
            yield return new WaitForSeconds(8f);
            moneyGameObject.SetActive(false);
            yield return new WaitForSeconds(2.5f);
        }
        teacherAnimator.SetTrigger("WeFoundedTheMoneyTalking");
        weFoundedTheMoneyAudioSource.Play();
        yield return new WaitForSeconds(19f);
        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isTalkedWithTeacherInSchool2 = true;
    }
}
