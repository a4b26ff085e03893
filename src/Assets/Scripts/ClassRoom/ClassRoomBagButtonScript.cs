/*
 * When reached, hides itself, puts the player in dialog, shows the bag canvas and sets
 * isBagWatched, which the classroom door and teacher cinematic read. isInDialog stays true until
 * the bag UI's finish button clears it.
 */
using UnityEngine;

public class ClassRoomBagButtonScript : TargetButtonScript
{
    public Animator[] bagAnimators;
    public GameObject bagCanvasGameObject;

    protected override void Reached()
    {
        base.Reached();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        ObnezoCharacterScript.instance.isInDialog = true;
        bagCanvasGameObject.SetActive(true);
        GameStateScript.isBagWatched = true;
    }
}
