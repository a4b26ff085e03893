/*
 * Shows a basket pickup button only after the first mother dialog, before the basket is caught,
 * and while isGoToSchoolWithHamkelasiHa is unset. Reaching it plays a sound, sets isBasketCatched
 * and hides the sprite and button, then destroys the parent object one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeHallBasketButtonScript : TargetButtonScript
{
    public SpriteRenderer spriteRenderer;
    private AudioSource audioSource;

    protected override void OnStart()
    {
        base.OnStart();
        audioSource = GetComponent<AudioSource>();
        if (!GameStateScript.isTalkedWithMotherPart1 || GameStateScript.isBasketCatched || GameStateScript.isGoToSchoolWithHamkelasiHa)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            // Only an already-caught basket is removed. For the other hide reasons the object
            // stays, so OnUpdate can show the button once its conditions hold.
            if (GameStateScript.isBasketCatched)
            {
                Destroy(triggerCollider2D.transform.parent.gameObject);
            }
        }


    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (GameStateScript.isTalkedWithMotherPart1 && !GameStateScript.isBasketCatched && !GameStateScript.isGoToSchoolWithHamkelasiHa && !buttonComponent.enabled)
        {
            buttonComponent.enabled = true;
            buttonComponent.targetGraphic.enabled = true;
        }

    }

    protected override void Reached()
    {
        base.Reached();
        StartCoroutine(CatchedIEnumerator());
    }

    IEnumerator CatchedIEnumerator()
    {
        // The flag guard makes any repeat call do nothing.
        if (!GameStateScript.isBasketCatched)
        {
            audioSource.Play();
            GameStateScript.isBasketCatched = true;
            spriteRenderer.color = new Color(0, 0, 0, 0);
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            yield return new WaitForSeconds(1);
            Destroy(spriteRenderer.transform.parent.gameObject);

        }


    }
}
