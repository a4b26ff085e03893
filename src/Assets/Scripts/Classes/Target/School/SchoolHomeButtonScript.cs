/// <summary>
/// Each frame, shows the button only if the electric mini game is solved or the school-hall teacher
/// talk is done, and neither the hamkelasi nor the bus go-to-school flag is set. Otherwise it hides
/// the button. The Button is changed only when its state differs. Reaching the button loads
/// OutHome.
/// </summary>
public class SchoolHomeButtonScript : TargetButtonScript
{
    protected override void OnUpdate()
    {
        base.OnUpdate();
        if (GameStateScript.isMiniGameElectricSolved || GameStateScript.isTalkedWithTeacherInSchoolHall)
        {
            if (!GameStateScript.isGoToSchoolWithHamkelasiHa && !GameStateScript.isGoToSchoolWithBus)
            {
                if(!buttonComponent.enabled)
                {
                    buttonComponent.enabled = true;
                    buttonComponent.targetGraphic.enabled = true;
                }
                return;
            }
        }
        if(buttonComponent.enabled)
        {
            buttonComponent.enabled = false;
            buttonComponent.targetGraphic.enabled = false;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("OutHome");
    }
}
