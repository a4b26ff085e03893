/*
 * Hides its button at start and shows it only while isChadorCatched is set and isChadorBringed is
 * not, polling each frame because the pickup happens in the same scene. Reaching it sets
 * isChadorBringed, plays a sound and hides the button again, and the OnUpdate check keeps it
 * hidden.
 */
using UnityEngine;

public class HomeHallMotherButton2Script : TargetButtonScript
{
    private AudioSource audioSourceComponent;
    protected override void OnStart()
    {
        base.OnStart();
        audioSourceComponent = GetComponent<AudioSource>();

        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;


    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (GameStateScript.isChadorCatched && !GameStateScript.isChadorBringed && !buttonComponent.enabled)
        {
            buttonComponent.enabled = true;
            buttonComponent.targetGraphic.enabled = true;
        }

    }

    protected override void Reached()
    {
        base.Reached();
        GameStateScript.isChadorBringed = true;
        audioSourceComponent.Play();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;

    }
}
