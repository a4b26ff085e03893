/*
 * Loads the ObnezoRoom scene when the player reaches this target.
 */
using UnityEngine;

public class HomeHallObnezoRoomScript : TargetButtonScript
{

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("ObnezoRoom");
    }
}
