/*
 * Loads the Caroetry mini game when reached. The button is disabled until the tools-board mini
 * game is solved, and it is disabled again once Caroetry itself is solved.
 */
using UnityEngine;

public class CarpentryMiniGameCaroetryButtonScript : TargetButtonScript
{

    protected override void OnStart()
    {
        base.OnStart();
        if (!GameStateScript.isMiniGameToolsBoardSolved ||
            GameStateScript.isMiniGameCaroetrySolved)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("MiniGameCaroetry");
    }
}
