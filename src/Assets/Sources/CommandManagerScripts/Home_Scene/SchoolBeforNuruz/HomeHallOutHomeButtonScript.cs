/*
 * Loads the OutHome scene when the player reaches this target.
 */
using UnityEngine;

public class HomeHallOutHomeButtonScript : TargetButtonScript
{

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("OutHome");
    }
}
