/// <summary>
/// Each frame, enables the button only after the first school teacher talk and until the store
/// hidden-object mini game is solved. The Button is updated only when its state differs. Reaching
/// it hides the button and then loads MiniGameSchoolStoreHiddenObject.
/// </summary>
public class SchoolMiniGameSchoolStoreHiddenObjectButtonScript : TargetButtonScript
{
    protected override void OnStart()
    {
        base.OnStart();
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        if(GameStateScript.isTalkedWithTeacherInSchool && !GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved)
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
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        SceneManagerScript.instance.LoadScene("MiniGameSchoolStoreHiddenObject");
    }
}
