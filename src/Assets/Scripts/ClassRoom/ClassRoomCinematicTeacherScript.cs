/*
 * Plays the teacher's greeting once the bag has been watched. Start disables the object until
 * then. The first Update that finds the school-hall talk flag unset starts a 9.5-second dialog,
 * which sets that flag and loads SchoolHall.
 */
using System.Collections;
using UnityEngine;

public class ClassRoomCinematicTeacherScript : MonoBehaviour 
{
    bool dialogDisplayed = false;

    public AudioSource heyObnezoAudioSource;

    public Animator teacherAnimator;

	void Start () 
    {
        gameObject.SetActive(GameStateScript.isBagWatched);
   	}
	
	
	void Update () 
    {
        // dialogDisplayed stops later frames from starting the coroutine again while it is still
        // running.
        if (!dialogDisplayed && !GameStateScript.isTalkedWithTeacherInSchoolHall)
        {
            dialogDisplayed = true;
            StartCoroutine(DisplayDialog());
        }
    }

    private IEnumerator DisplayDialog()
    {
        ObnezoCharacterScript.instance.isInDialog = true;
        heyObnezoAudioSource.Play();
        teacherAnimator.SetTrigger("HeyObnezoTalkingPart1");
        yield return new WaitForSeconds(9.5f);
        GameStateScript.isTalkedWithTeacherInSchoolHall = true;
        ObnezoCharacterScript.instance.isInDialog = false;
        SceneManagerScript.instance.LoadScene("SchoolHall");
    }
}
