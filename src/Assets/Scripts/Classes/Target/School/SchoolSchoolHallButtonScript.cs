/// <summary>
/// Reaching this button loads the SchoolHall scene, with no conditions of its own.
/// </summary>
public class SchoolSchoolHallButtonScript : TargetButtonScript
{
    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void Reached()
    {
        base.Reached();
        SceneManagerScript.instance.LoadScene("SchoolHall");
    }
}
