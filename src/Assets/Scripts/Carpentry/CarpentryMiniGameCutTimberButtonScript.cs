/*
 * Loads the timber-cutting mini game when reached. The button is enabled only after Caroetry is
 * solved and only until timber cutting is solved.
 */
using UnityEngine;

public class CarpentryMiniGameCutTimberButtonScript : TargetButtonScript
{

    protected override void OnStart()
    {
        base.OnStart();
        if (!GameStateScript.isMiniGameCaroetrySolved|| GameStateScript.isMiniGameCutTimberSolved)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("MiniGameCutTimber");
    }
}
