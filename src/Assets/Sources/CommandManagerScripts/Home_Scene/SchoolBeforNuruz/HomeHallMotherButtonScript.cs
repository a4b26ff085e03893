/*
 * Runs the mother's home-hall dialogs as timed coroutines: a greeting on the first visit, a first
 * dialog that sets isTalkedWithMotherPart1, and after the egg mini-game a second dialog that hands
 * over 100 gems and sets isTalkedWithMotherPart2. Each sets
 * ObnezoCharacterScript.instance.isInDialog while running so clicks do not move the character. The
 * flags set at the end unlock the basket and chador buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeHallMotherButtonScript : TargetButtonScript
{
    public Animator motherAnimatorComponent;
    public Animator obnezoAnimatorComponent;
    public AudioSource catchSomeEggAudioSource;
    public AudioSource catchedGoodEggAudioSourcePart1;
    public AudioSource catchedGoodEggAudioSourcePart2;
    public AudioSource catchedGoodEggAudioSourcePart3;
    public AudioSource hiMotherAudioSourcePart1;
    public AudioSource hiMotherAudioSourcePart2;
    public AudioSource bringMeAudioSource;
    public GameObject moneyGameObject;


    protected override void OnStart()
    {
        base.OnStart();
        if (!GameStateScript.isHiMotherVoicePlayed)
        {
            GameStateScript.isHiMotherVoicePlayed = true;
            StartCoroutine(HiMotherIEnumerator());
        }
        // && binds tighter than ||. The button stays hidden until the carpentry mini-game is
        // solved, between the first dialog and the egg mini-game, and after the second dialog.
        if (!GameStateScript.isMiniGameCaroetrySolved || GameStateScript.isTalkedWithMotherPart1 && !GameStateScript.isMiniGameEggCollectSolved || GameStateScript.isTalkedWithMotherPart2 && GameStateScript.isMiniGameEggCollectSolved)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }

        // The money object is visible only after the egg mini-game and before the second dialog
        // hands it over.
        if (GameStateScript.isTalkedWithMotherPart2 || !GameStateScript.isMiniGameEggCollectSolved)
        {
            moneyGameObject.SetActive(false);
        }
    }

    protected override void Reached()
    {
        base.Reached();
        if (!GameStateScript.isTalkedWithMotherPart1)
        {
            StartCoroutine(DisplayDialogPart1());
        }

        else if (!GameStateScript.isTalkedWithMotherPart2)
        {
            StartCoroutine(DisplayDialogPart2());
        }
        // Uses interactable rather than enabled, and nothing here restores it, so the button stays
        // off until the scene loads again.
        buttonComponent.interactable = false;
        buttonComponent.targetGraphic.enabled = false;
    }

    IEnumerator DisplayDialogPart1()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        obnezoAnimatorComponent.SetTrigger("HiMotherTalking");
        hiMotherAudioSourcePart1.Play();
        yield return new WaitForSeconds(1.2f);
        catchSomeEggAudioSource.Play();
        motherAnimatorComponent.SetTrigger("CatchSomeEggTalking");

        yield return new WaitForSeconds(6.5f);
        ObnezoCharacterScript.instance.isInDialog = false;
        // Set only at the end, 7.7 seconds in, so the basket button appears after the dialog
        // finishes.
        GameStateScript.isTalkedWithMotherPart1 = true;



    }

    IEnumerator DisplayDialogPart2()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        motherAnimatorComponent.SetTrigger("CatchedGoodEggTalkingPart1");

        catchedGoodEggAudioSourcePart1.Play();
        yield return new WaitForSeconds(13.5f);

        moneyGameObject.SetActive(false);
        scrGameManager._Instance.AddGem(100);


        yield return new WaitForSeconds(4f);
        obnezoAnimatorComponent.SetTrigger("CatchedGoodEggTalkingPart2");
        catchedGoodEggAudioSourcePart2.Play();
        yield return new WaitForSeconds(5f);

        motherAnimatorComponent.SetTrigger("CatchedGoodEggTalkingPart3");
        catchedGoodEggAudioSourcePart3.Play();
        yield return new WaitForSeconds(4.5f);

        motherAnimatorComponent.SetTrigger("BringMeChadorTalking");
        bringMeAudioSource.Play();

        yield return new WaitForSeconds(5.5f);

        ObnezoCharacterScript.instance.isInDialog = false;
        // Set after 32.5 seconds in total (13.5 + 4 + 5 + 4.5 + 5.5). HomeHallCahdorButtonScript
        // polls this flag to show its button.
        GameStateScript.isTalkedWithMotherPart2 = true;


    }

    IEnumerator HiMotherIEnumerator()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        yield return new WaitForSeconds(0.3f);
        obnezoAnimatorComponent.SetTrigger("HiMotherTalking");
        hiMotherAudioSourcePart1.Play();
        yield return new WaitForSeconds(1.2f);
        // Movement is released after 1.5 seconds, so the second greeting clip plays while the
        // player can already move.
        ObnezoCharacterScript.instance.isInDialog = false;
        hiMotherAudioSourcePart2.Play();




    }




}
