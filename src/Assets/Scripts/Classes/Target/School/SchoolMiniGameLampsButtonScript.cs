/// <summary>
/// Each frame, shows the button once GameStateScript.isTalkedWithTeacherInSchool2 is set and hides
/// it before then. The Button and its graphic are changed only when the state differs. Reaching it
/// loads MiniGameLamps.
/// </summary>
public class SchoolMiniGameLampsButtonScript : TargetButtonScript
{
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if(GameStateScript.isTalkedWithTeacherInSchool2)
        {
            if(!buttonComponent.enabled)
            {
                buttonComponent.enabled = true;
                buttonComponent.targetGraphic.enabled = true;
            }
        }
        else
        {
            if(buttonComponent.enabled)
            {
                buttonComponent.enabled = false;
                buttonComponent.targetGraphic.enabled = false;
            }
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("MiniGameLamps");
    }
}
