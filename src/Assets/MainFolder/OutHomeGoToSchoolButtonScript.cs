/*
 * Target that sends the player to School. It is hidden until the chador flag is set and reappears
 * once the classmates route is chosen. When reached, it marks the bus route unless the classmates
 * route was taken.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeGoToSchoolButtonScript : TargetButtonScript {

    protected override void OnStart()
    {
        base.OnStart();

        if (!GameStateScript.isChadorBringed)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();

        // This only enables the button and never disables it; the enabled check avoids rewriting
        // it every frame.
        if(GameStateScript.isGoToSchoolWithHamkelasiHa && !buttonComponent.enabled)
        {
            buttonComponent.enabled = true;
            buttonComponent.targetGraphic.enabled = true;
        } 
    }

    protected override void Reached()
    {
        base.Reached();

        if (!GameStateScript.isGoToSchoolWithHamkelasiHa)
        {
            GameStateScript.isGoToSchoolWithBus = true;
        }

        SceneManagerScript.instance.LoadScene("School");
    }
}
