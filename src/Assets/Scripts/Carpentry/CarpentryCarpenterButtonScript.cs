/*
 * Runs the carpenter's reward conversation after the timber-cutting mini game is solved. OnStart
 * hides the button before that point and again once the talk has happened. Reaching the button
 * plays a four-part timed dialog, pays gems, and reloads the Carpentry scene.
 */
using System.Collections;
using UnityEngine;

public class CarpentryCarpenterButtonScript : TargetButtonScript
{
    public AudioSource youAreGreateAudioSourcePart1;
    public AudioSource youAreGreateAudioSourcePart2;
    public AudioSource youAreGreateAudioSourcePart3;
    public AudioSource youAreGreateAudioSourcePart4;
    public Animator carpenterAnimatorComponent;
    public Animator obnezoAnimatorComponent;
    public GameObject moneyGameObject;

    /// <summary>
    /// The parent object and the button are hidden when the timber mini game is unsolved or the
    /// talk already happened, so the dialog can only play between those two states.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        if (!GameStateScript.isMiniGameCutTimberSolved || GameStateScript.isTalkedWithCarpenter)
        {
            triggerCollider2D.transform.parent.gameObject.SetActive(false);
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            return;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        StartCoroutine(DisplayDialog());
    }

    /// <summary>
    /// Carpenter and Obnezo lines alternate; each one fires an animator trigger, plays its clip and
    /// waits. The waits add up to 23.95 seconds, and isInDialog stays true for that whole span.
    /// </summary>
    private IEnumerator DisplayDialog()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        carpenterAnimatorComponent.SetTrigger("YouAreGreateTalkingPart1");
        youAreGreateAudioSourcePart1.Play();
        yield return new WaitForSeconds(7.45f);
        // 7.45 seconds in, the money object is removed and 100 gems are added.
        Destroy(moneyGameObject);
        scrGameManager._Instance.AddGem(100);
        yield return new WaitForSeconds(7);
        obnezoAnimatorComponent.SetTrigger("YouAreGreateTalkingPart2");
        youAreGreateAudioSourcePart2.Play();
        yield return new WaitForSeconds(3.5f);
        carpenterAnimatorComponent.SetTrigger("YouAreGreateTalkingPart3");
        youAreGreateAudioSourcePart3.Play();
        yield return new WaitForSeconds(3.5f);
        obnezoAnimatorComponent.SetTrigger("YouAreGreateTalkingPart4");
        youAreGreateAudioSourcePart4.Play();
        yield return new WaitForSeconds(2.5f);
        ObnezoCharacterScript.instance.isInDialog = false;
        // The flag is set before Carpentry reloads, so on the reload OnStart hides the button and
        // the reward cannot be paid twice.
        GameStateScript.isTalkedWithCarpenter = true;
        SceneManagerScript.instance.LoadScene("Carpentry");
    }
}
