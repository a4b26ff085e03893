/*
 * Controls a secondary runner that jumps with an upward impulse or slides, and it hands each
 * animation name to its Controller_Sprite. Both moves need the "Run" state and ground contact, and
 * any collision counts as landing. After a jump, further jumps are locked for 0.1 seconds until a
 * delayed Enable_Jump call.
 */
using UnityEngine;

public class Controller_Hamkelasi : MonoBehaviour
{
    public static Controller_Hamkelasi Instance;
    public Controller_Sprite ControllerSprite;


    //CONTROLLED
    public float JumpPower = 20;
    public string State = "Run";

    
    //PRIVATE
    private Rigidbody2D _playerRigidbody2D;
    private bool _characterIsOnEarth;
    private bool _allowJump = true;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        _playerRigidbody2D = GetComponent<Rigidbody2D>();

        ControllerSprite.Set_Character_State();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Any collision, not only one with the ground, plays the run animation when the state
        // isn't Run and marks the character as grounded.
        if (!State.Equals("Run"))
        {
            ControllerSprite.Play_Sprite_Animation("Run");
        }

        _characterIsOnEarth = true;
    }

    public void Jump()
    {
        if (!_allowJump) return;

        if (!_characterIsOnEarth) return;

        if (!State.Equals("Run")) return;



        ControllerSprite.Play_Sprite_Animation("Jump");

        //add jump force

        float jumpForce = JumpPower;

        _playerRigidbody2D.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);

        // Both gates close here: the ground flag stays false until the next collision, and the
        // lock stays on until Enable_Jump runs 0.1 seconds later.
        _characterIsOnEarth = false;
        _allowJump = false;

        Invoke("Enable_Jump", 0.1f);

    }

    public void Enable_Jump()
    {
        _allowJump = true;
    }

    public void Slide()
    {
        if (!State.Equals("Run")) return;

        if (!_characterIsOnEarth) return;



        // Slide only changes the animation and applies no force.
        ControllerSprite.Play_Sprite_Animation("Slide");
    }

}
