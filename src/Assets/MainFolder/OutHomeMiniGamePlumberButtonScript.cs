/*
 * Entry to the plumbing scene, shown only after the second father talk and until the plumber game
 * is solved. The condition is re-checked each frame, and reaching the target loads Plumber.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeMiniGamePlumberButtonScript : TargetButtonScript 
{
    protected override void OnUpdate()
    {
        base.OnUpdate();

        if (GameStateScript.isTalkedWithFatherPart2 && !GameStateScript.isMiniGamePlumberSolved)
        {
            if (!buttonComponent.enabled)
            {
                buttonComponent.enabled = true;
                buttonComponent.targetGraphic.enabled = true;
            }
        }
        else
        {
            // The enabled check limits writes to the frames where the state changes.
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

        SceneManagerScript.instance.LoadScene("Plumber");
    }
}
