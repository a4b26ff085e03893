/*
 * Target that loads the HomeHall scene when the player reaches it, with no conditions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class OutHomeHomeHallButtonScript : TargetButtonScript {

    protected override void Reached()
    {
        base.Reached();

        SceneManagerScript.instance.LoadScene("HomeHall");
    }
}
