/*
 * Opens the MiniGamePlanting scene once the home-store hidden-object game is solved and
 * isOutHomeKoodCatched and isOutHomeKhakCatched are set. Otherwise it plays a reminder voice,
 * skipped while already playing so repeated reaches do not restart it. Once the mini-game is
 * solved, the trigger object is removed on start.
 */
using UnityEngine;

public class ObnezoRoomMiniGamePlantingButtonScript : TargetButtonScript
{
    public AudioSource iShouldBringOtherObjectsVoiceAudioSource;

    protected override void OnStart()
    {
        base.OnStart();
        if (GameStateScript.isMiniGamePlantingSolved)
        {
            Destroy(triggerCollider2D.gameObject);
        }
    }

    protected override void Reached()
    {
        base.Reached();

        if (GameStateScript.isMiniGameHomeStoreHiddenObjectSolved
        && GameStateScript.isOutHomeKoodCatched && GameStateScript.isOutHomeKhakCatched)
        {
            SceneManagerScript.instance.LoadScene("MiniGamePlanting");
        }
        else if (!iShouldBringOtherObjectsVoiceAudioSource.isPlaying)
        {
            iShouldBringOtherObjectsVoiceAudioSource.Play();
        }
    }
}
