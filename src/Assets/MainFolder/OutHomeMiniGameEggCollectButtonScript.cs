/*
 * Entry to the egg-collecting game. It is usable only when the basket is caught, the game is
 * unsolved and the classmates route has not been chosen; reaching it loads MiniGameEggCollect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeMiniGameEggCollectButtonScript : TargetButtonScript {

    protected override void OnStart()
    {
        base.OnStart();

        if (!GameStateScript.isBasketCatched || GameStateScript.isMiniGameEggCollectSolved || GameStateScript.isGoToSchoolWithHamkelasiHa)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // Hides the button as soon as the classmates route is picked during the scene; nothing
        // here enables it again.
        if (GameStateScript.isGoToSchoolWithHamkelasiHa && buttonComponent.enabled)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }


    protected override void Reached()
    {
        base.Reached();

        SceneManagerScript.instance.LoadScene("MiniGameEggCollect");
    }

}
