/*
 * Picks one of four character looks by setting exactly one of four matching animator booleans,
 * then plays animator states named from the look plus an action, such as Hamkelasi_Dozd_Run.
 * Controller_Hamkelasi calls Set_Character_State at start and Play_Sprite_Animation for its run,
 * jump and slide.
 */
using UnityEngine;
public class Controller_Sprite : MonoBehaviour
{
    public Animator Animator;
    public static Controller_Hamkelasi Instance;

    public CharacterStateEnum CharacterStateState;


    public void Set_Character_State()
    {
        // Each case sets only its own parameter and clears the other three, and an unknown value
        // falls back to the plain Hamkelasi look.
        switch (CharacterStateState)
        {
            case CharacterStateEnum.Hamkelasi:
                Animator.SetBool("Hamkelasi", true);
                Animator.SetBool("Hamkelasi_Dozd", false);
                Animator.SetBool("Hamkelasi_Morgh", false);
                Animator.SetBool("Hamkelasi_Morgh_Dozd", false);
                break;
            case CharacterStateEnum.Hamkelasi_Dozd:
                Animator.SetBool("Hamkelasi", false);
                Animator.SetBool("Hamkelasi_Dozd", true);
                Animator.SetBool("Hamkelasi_Morgh", false);
                Animator.SetBool("Hamkelasi_Morgh_Dozd", false);
                break;
            case CharacterStateEnum.Hamkelasi_Morgh:
                Animator.SetBool("Hamkelasi", false);
                Animator.SetBool("Hamkelasi_Dozd", false);
                Animator.SetBool("Hamkelasi_Morgh", true);
                Animator.SetBool("Hamkelasi_Morgh_Dozd", false);
                break;
            case CharacterStateEnum.Hamkelasi_Morgh_Dozd:
                Animator.SetBool("Hamkelasi", false);
                Animator.SetBool("Hamkelasi_Dozd", false);
                Animator.SetBool("Hamkelasi_Morgh", false);
                Animator.SetBool("Hamkelasi_Morgh_Dozd", true);
                break;
            default:
                Animator.SetBool("Hamkelasi", true);
                Animator.SetBool("Hamkelasi_Dozd", false);
                Animator.SetBool("Hamkelasi_Morgh", false);
                Animator.SetBool("Hamkelasi_Morgh_Dozd", false);
                break;
        }

        //change sprite
        Play_Sprite_Animation("Run");
    }

    public void Play_Sprite_Animation(string _name)
    {
        // A null or empty action name is ignored.
        if (string.IsNullOrEmpty(_name)) return;

        // The state name comes from the enum member's name, so Hamkelasi_Morgh with Slide plays
        // Hamkelasi_Morgh_Slide, and each member needs animator states named that way.
        Animator.Play(CharacterStateState + "_" + _name);

    }

    public enum CharacterStateEnum
    {
        Hamkelasi, Hamkelasi_Dozd, Hamkelasi_Morgh, Hamkelasi_Morgh_Dozd
    }
}
