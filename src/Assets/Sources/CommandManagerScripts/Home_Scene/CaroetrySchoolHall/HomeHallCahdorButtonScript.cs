/*
 * Shows a pickup button once GameStateScript.isTalkedWithMotherPart2 is set and isChadorCatched is
 * not. Reaching it plays a sound, sets isChadorCatched and hides the sprite and button, then
 * destroys the item's parent object one second later. The flag lives in GameStateScript, so on
 * later loads OnStart removes the item at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HomeHallCahdorButtonScript : TargetButtonScript
{
    public SpriteRenderer spriteRenderer;
    private AudioSource audioSourceComponent;

    protected override void OnStart()
    {
        base.OnStart();
        audioSourceComponent = GetComponent<AudioSource>();

        if (!GameStateScript.isTalkedWithMotherPart2)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }

        if (GameStateScript.isChadorCatched)
        {
            Destroy(triggerCollider2D.transform.parent.gameObject);
        }


    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Polls every frame because the mother dialog sets the flag while this scene is running;
        // the enabled check limits this to a single switch.
        if (GameStateScript.isTalkedWithMotherPart2 && !GameStateScript.isChadorCatched && !buttonComponent.enabled)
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
        if (!GameStateScript.isChadorCatched)
        {
            audioSourceComponent.Play();
            GameStateScript.isChadorCatched = true;
            spriteRenderer.color = new Color(0, 0, 0, 0);
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
            yield return new WaitForSeconds(1);
            Destroy(spriteRenderer.transform.parent.gameObject);

        }


    }
}
