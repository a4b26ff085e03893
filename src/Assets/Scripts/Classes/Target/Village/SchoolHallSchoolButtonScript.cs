public class SchoolHallSchoolButtonScript : TargetButtonScript
{
    protected override void OnStart()
    {
        base.OnStart();
        // Hidden and not clickable once the bag is watched. Uses interactable, not enabled.
        buttonComponent.targetGraphic.enabled = !GameStateScript.isBagWatched;
        buttonComponent.interactable = !GameStateScript.isBagWatched;
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
        // Only ever shows the button again, after the hall teacher talk. It never hides it.
        if (GameStateScript.isTalkedWithTeacherInSchoolHall && !buttonComponent.targetGraphic.enabled)
        {
            buttonComponent.targetGraphic.enabled = true;
            buttonComponent.interactable = true;
        }
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("School");
    }
}
