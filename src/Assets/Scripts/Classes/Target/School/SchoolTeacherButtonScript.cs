/*
 * Shows the teacher only after the classroom mini game is solved and before either the bag is seen
 * or the teacher talk has happened. This button's active state mirrors the teacher's. While shown,
 * both hamkelasi switch to their with-teacher targets. Reaching the button hides it and plays a
 * single 13-second teacher line under isInDialog, then sets isTalkedWithTeacherInSchool.
 */
using System.Collections;
using UnityEngine;

public class SchoolTeacherButtonScript : TargetButtonScript
{
    public GameObject teacherGameObject;
    public Animator teacherAnimator;
    public AudioSource weWantKnowAboutElectricPart1AudioSource;

    public GameObject hamkelasi2WithTeacherTargetGameObject;
    public GameObject hamkelasi2WithObnezoTargetGameObject;
    public GameObject hamkelasi1WithTeacherTargetGameObject;
    public GameObject hamkelasi1WithObnezoTargetGameObject;

    protected override void OnStart()
    {
        base.OnStart();
        teacherGameObject.SetActive(GameStateScript.isMiniGameClassRoomSolved && !GameStateScript.isBagWatched && !GameStateScript.isTalkedWithTeacherInSchool);
        // Copies the teacher's just-set activeSelf, so the button and the teacher are on or off
        // together.
        gameObject.SetActive(teacherGameObject.activeSelf);
		if (gameObject.activeSelf)
        {
            // Each hamkelasi's with-teacher and with-Obnezo targets are switched as an exclusive
            // pair. When the teacher is hidden, they are left as placed in the scene.
            hamkelasi2WithTeacherTargetGameObject.SetActive(true);
            hamkelasi2WithObnezoTargetGameObject.SetActive(false);
            hamkelasi1WithTeacherTargetGameObject.SetActive(true);
            hamkelasi1WithObnezoTargetGameObject.SetActive(false);
        }
    }

    protected override void OnUpdate()
    {
        base.OnUpdate();
    }

    protected override void Reached()
    {
        base.Reached();
        buttonComponent.enabled = false;
        buttonComponent.targetGraphic.enabled = false;
        StartCoroutine(DisplayDialogIEnumerator());
    }

    IEnumerator DisplayDialogIEnumerator ()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        teacherAnimator.SetTrigger("WeWantKnowAboutElectricTalkingPart1");
        weWantKnowAboutElectricPart1AudioSource.Play();
        yield return new WaitForSeconds(13f);
        ObnezoCharacterScript.instance.isInDialog = false;
        GameStateScript.isTalkedWithTeacherInSchool = true;
    }
}
