/*
 * Loads the HomeHall scene when the player reaches this target.
 */
using UnityEngine;

public class ObnezoRoomHomeHallButtonScript : TargetButtonScript
{
    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("HomeHall");
    }
}
