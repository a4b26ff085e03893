/*
 * Makes a target button clickable and visible only after the teacher-talk flag is set, and loads
 * the SchoolHall scene once its target is reached.
 */
using UnityEngine;

public class NamanzKhaneSchoolHallScript : TargetButtonScript
{
    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Comparing against the current enabled state changes the button only when the flag flips.
        if (GameStateScript.isTalkedWithTeacher && !buttonComponent.enabled)
        {
            buttonComponent.enabled = true;
            buttonComponent.targetGraphic.enabled = true;
        }
        else if (!GameStateScript.isTalkedWithTeacher && buttonComponent.enabled)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }
    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("SchoolHall");
    }
}
