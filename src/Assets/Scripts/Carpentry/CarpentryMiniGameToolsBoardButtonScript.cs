/*
 * Loads the tools-board hidden-object mini game. Unlike the other carpentry buttons, it rechecks
 * its flags every frame. It turns clickable as soon as the classmate dialog sets its flag, and
 * hides once the mini game is solved.
 */
using UnityEngine;

public class CarpentryMiniGameToolsBoardButtonScript : TargetButtonScript
{
    protected override void OnStart()
    {
        base.OnStart();
        // Makes 2D physics queries hit trigger colliders as well.
        Physics2D.queriesHitTriggers = true;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (!GameStateScript.isTalkedWithHamkelasiInCarpentry ||
           GameStateScript.isMiniGameToolsBoardSolved)
        {
            // The current state is checked first, so the enable or disable is written only when it
            // actually changes, not on every frame.
            if (buttonComponent.enabled)
            {
                buttonComponent.enabled = false;
                buttonComponent.targetGraphic.enabled = false;
            }
        }
        else if (!buttonComponent.enabled)
        {
            buttonComponent.enabled = true;
            buttonComponent.targetGraphic.enabled = true;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("MiniGameToolsBoardHiddenObject");
    }
}
