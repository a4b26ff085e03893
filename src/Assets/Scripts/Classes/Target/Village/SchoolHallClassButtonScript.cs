public class SchoolHallClassButtonScript : TargetButtonScript
{
    protected override void OnAwake()
    {
        base.OnAwake();
    }

    protected override void OnStart()
    {
        base.OnStart();
        // Shown only after the classmate talk and before the classroom game is solved or the bag
        // is watched.
        gameObject.SetActive(GameStateScript.isTalkedWithHamkelasiInSchool && !GameStateScript.isMiniGameClassRoomSolved && !GameStateScript.isBagWatched);
    }

    protected override void Reached()
    {
        base.Reached();
        // Reaching it again after the classroom game is solved does nothing.
        if (GameStateScript.isMiniGameClassRoomSolved)
        {
            return;
        }
        SceneManagerScript.instance.LoadScene("MiniGameClassRoom");
    }
}
