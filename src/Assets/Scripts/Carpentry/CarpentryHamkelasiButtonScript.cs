/*
 * Plays the classmate's three-part welcome dialog on the first start of the carpentry scene, while
 * keeping this button disabled. Once the Caroetry mini game is solved, it mirrors the character
 * horizontally.
 */
using System.Collections;
using UnityEngine;

public class CarpentryHamkelasiButtonScript : TargetButtonScript
{
    public Animator hamkelasiAnimator;
    public Animator obnezoAnimator;
    public AudioSource hereIsCarpentryPart1AudioSource;
    public AudioSource hereIsCarpentryPart2AudioSource;
    public AudioSource hereIsCarpentryPart3AudioSource;

    /// <summary>
    /// The button is disabled before anything else, so the player cannot start Reached through it.
    /// The dialog starts on its own only while isTalkedWithHamkelasiInCarpentry is false.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        if (!GameStateScript.isTalkedWithHamkelasiInCarpentry)
        {
            StartCoroutine(DisplayDialog());
        }
        if (GameStateScript.isMiniGameCaroetrySolved)
        {
            // Negating the x scale flips the parent left to right and keeps y and z. For example,
            // a scale of (1, 1, 1) becomes (-1, 1, 1).
            triggerCollider2D.transform.parent.gameObject.transform.localScale=new Vector3(-triggerCollider2D.transform.parent.gameObject.transform.localScale.x, 
                triggerCollider2D.transform.parent.gameObject.transform.localScale.y, triggerCollider2D.transform.parent.gameObject.transform.localScale.z);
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
    /// Waits 3, 9 and 17 seconds, 29 seconds in all. The talk flag is set only at the very end, so
    /// if the scene is left mid-dialog, the coroutine stops and the dialog plays again on the next
    /// start.
    /// </summary>
    private IEnumerator DisplayDialog()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        hereIsCarpentryPart1AudioSource.Play();
        hamkelasiAnimator.SetTrigger("HereIsCarpentryTalkingPart1");
        yield return new WaitForSeconds(3.0f);
        hereIsCarpentryPart2AudioSource.Play();
        obnezoAnimator.SetTrigger("HereIsCarpentryTalkingPart2");
        yield return new WaitForSeconds(9.0f);
        hereIsCarpentryPart3AudioSource.Play();
        hamkelasiAnimator.SetTrigger("HereIsCarpentryTalkingPart3");
        yield return new WaitForSeconds(17.0f);
        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isTalkedWithHamkelasiInCarpentry = true;
    }
}
