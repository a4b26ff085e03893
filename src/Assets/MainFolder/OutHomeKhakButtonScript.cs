/*
 * Collectible target outside home whose visibility follows isTalkedWithFatherPart1 each frame.
 * When reached, it plays audioClip unless muted, marks isOutHomeKhakCatched and destroys its
 * trigger object, so OnStart removes the trigger on later loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeKhakButtonScript : TargetButtonScript {

    public AudioClip audioClip;

    protected override void OnStart()
    {
        base.OnStart();

        if (GameStateScript.isOutHomeKhakCatched)
        {
            Destroy(triggerCollider2D.gameObject);
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (GameStateScript.isTalkedWithFatherPart1)
        {
            if (!buttonComponent.enabled)
            {
                buttonComponent.enabled = true;
                buttonComponent.targetGraphic.enabled = true;
            }
        }
        else
        {
            if (buttonComponent.enabled)
            {
                buttonComponent.enabled = false;
                buttonComponent.targetGraphic.enabled = false;
            }
        }
    }

    protected override void Reached()
    {
        base.Reached();

        if (!GameStateScript.isMute)
        {
            // PlayClipAtPoint creates its own temporary source at the world origin, so the sound
            // is not cut off when the trigger is destroyed below.
            AudioSource.PlayClipAtPoint(audioClip, Vector3.zero);
        }

        GameStateScript.isOutHomeKhakCatched = true;
        Destroy(triggerCollider2D.gameObject);
    }
}
