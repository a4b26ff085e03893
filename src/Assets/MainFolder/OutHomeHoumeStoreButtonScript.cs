/*
 * Target for the home-store hidden-object game. It is removed for good once that game is solved,
 * shown only while GameStateScript.isTalkedWithFatherPart1 is true, and loads
 * MiniGameHomeStoreHiddenObject when reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeHoumeStoreButtonScript : TargetButtonScript {

    protected override void OnStart()
    {
        base.OnStart();

        if (GameStateScript.isMiniGameHomeStoreHiddenObjectSolved)
        {
            Destroy(triggerCollider2D.gameObject);
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Re-checked every frame so the button follows the flag even if it changes during the
        // scene; the inner checks write only on a change.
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

        SceneManagerScript.instance.LoadScene("MiniGameHomeStoreHiddenObject");
    }
}
