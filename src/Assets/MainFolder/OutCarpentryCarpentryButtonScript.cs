/*
 * When the player reaches this target, it sets isHamkelasiWalkedInOutCarpentry and loads the
 * Carpentry scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutCarpentryCarpentryButtonScript : TargetButtonScript {

    protected override void Reached()
    {
        base.Reached();

        GameStateScript.isHamkelasiWalkedInOutCarpentry = true;
        SceneManagerScript.instance.LoadScene("Carpentry");
    }
}
