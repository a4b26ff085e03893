/*
 * Classmates' invitation outside home. If the mother has been spoken to and neither the egg game
 * nor the election is done, OnStart plays a clip and animation, then after 3.5 seconds blurs the
 * view and shows the election panel. Otherwise the trigger object is destroyed. Once
 * isOutHomeElectionElected becomes true, OnUpdate turns both classmates around and moves them to
 * the right.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeHamkelasiHaButtonScript : TargetButtonScript {

    public AudioSource comeToSchoolPart1AudioSource;

    public ElectionScript electionScript;

    public Animator hamkelasi1Animator;
    public Animator hamkelasi2Animator;

    public UnityStandardAssets.ImageEffects.BlurOptimized blurOptimizedEffect;

    protected override void OnStart()
    {
        base.OnStart();

        // Any one of these conditions removes the trigger, so the invitation plays only between
        // the mother's first talk and either the egg game being solved or the election being made.
        if (!GameStateScript.isTalkedWithMotherPart1 || GameStateScript.isMiniGameEggCollectSolved || GameStateScript.isOutHomeElectionElected)
        { 
            Destroy(triggerCollider2D.gameObject); 
        }

        else
        {
           StartCoroutine(DisplayElectionIEnumerator());
        }
    }

    protected override void Reached()
    {
        base.Reached();


    }

    bool walkingStarted = false;

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (GameStateScript.isOutHomeElectionElected)
        {
            // The flip happens once; negating localScale.x every frame would turn the classmates
            // back and forth.
            if (!walkingStarted)
            {
                walkingStarted = true;
                hamkelasi1Animator.SetTrigger("Walk");
                hamkelasi2Animator.SetTrigger("Walk");

                hamkelasi1Animator.gameObject.transform.parent.localScale = new Vector3(- hamkelasi1Animator.gameObject.transform.parent.localScale.x, hamkelasi1Animator.gameObject.transform.parent.localScale.y, 1);
                hamkelasi2Animator.gameObject.transform.parent.localScale = new Vector3(- hamkelasi2Animator.gameObject.transform.parent.localScale.x, hamkelasi2Animator.gameObject.transform.parent.localScale.y, 1);
            }

            // Moves this button's grandparent transform right at 1.5 units per second every frame
            // after the election, with no stop point here.
            transform.parent.parent.position += new Vector3(Time.deltaTime * 1.5f, 0);
        }
    }


    IEnumerator DisplayElectionIEnumerator()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        comeToSchoolPart1AudioSource.Play();
        hamkelasi1Animator.SetTrigger("ComeToSchoolTalkingPart1");

        yield return new WaitForSeconds(3.5f);

        blurOptimizedEffect.enabled = true;
        electionScript.gameObject.SetActive(true);
    }
}
