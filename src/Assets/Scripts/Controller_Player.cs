/*
 * Runs the main character. Each frame while Playing it moves right at RunSpeed and reports the
 * distance covered to the HUD, and Manager_Touch calls its jump and slide. Boost calls toggle
 * between two forms and shift speed and music pitch. Touching an enemy plays the fight animation
 * and starts a countdown, after which the enemy is sent Kill. The same countdown also runs when
 * the enemy trails by more than 7 units. Animator states are named by form and action, for example
 * Mahdiar_Morgh_Run.
 */
using UnityEngine;

public class Controller_Player : MonoBehaviour
{
    public static Controller_Player Instance;

    /// <summary>
    /// The current form, whose name is the prefix Animator_SetState puts on every state it plays.
    /// </summary>
    public MahdiarStateEnum MahdiarStateState;

    public Animator Animator;

    private Transform _playerTransform;
    private Rigidbody2D _playerRigidbody2D;
    private bool _characterIsOnEarth;
    private int _jumpPower;
    private Vector2 _playerStartPosition;


    //CONTROLLED
    public float RunSpeed = 10;
    [Range(10, 30)]
    public int JumpMahdiarPower = 20;
    [Range(10, 30)]
    public int JumpMorghPower = 25;
    public string State = "Run";

    public Transform Enemy;


    //PRIVATE
    private bool _allowJump = true;
    /// <summary>
    /// Seconds left before the enemy is sent Kill. It is set to 2 on each new enemy contact and on
    /// separation.
    /// </summary>
    private float _enemyKillDelay = 3;

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        _playerTransform = GetComponent<Transform>();
        _playerRigidbody2D = GetComponent<Rigidbody2D>();

        // Gives the camera its target. Manager_Camera.Instance is already set because Unity runs
        // every Awake before any Start.
        Manager_Camera.Instance.Character = _playerTransform;

        // Animator playback scales with run speed, so the default 10 gives 0.25.
        Animator.SetFloat("Speed", RunSpeed / 40);

        // Only the first object tagged Enemy is taken, and if none exists, reading transform
        // throws.
        Enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
        _playerStartPosition = _playerTransform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(!Manager_Gameplay.Instance.Playing)return; 

        // Distance is counted in whole world units run to the right since Start, truncated toward
        // zero.
        Manager_HUD.Instance.RunDistance = (int)(_playerTransform.position.x - _playerStartPosition.x);

        PlayerControl();

    }

    void FixedUpdate()
    {
        if(!Manager_Gameplay.Instance.Playing)return; 

        // The distance is player x minus enemy x, so a value above 7 means the enemy trails by
        // more than 7 units while still alive, and the countdown then runs on each physics step.
        if (Manager_Gameplay.Instance.DistanceBetweenPlayerAndEnemy > 7 && !Manager_Gameplay.Instance.EnemyTransform.GetComponent<Controller_Health>().Dead)
        {
            Debug.Log(Manager_Gameplay.Instance.DistanceBetweenPlayerAndEnemy);

            _enemyKillDelay -= Time.deltaTime;

            if (_enemyKillDelay <= 0)
            {
                // Kill is sent as a message, so a target without that method is ignored instead of
                // raising an error.
                Enemy.SendMessage("Kill", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    private void PlayerControl()
    {
        // A null or empty State stops forward movement.
        if (string.IsNullOrEmpty(State)) return;

        //Run
        _playerTransform.Translate((Vector2.right * RunSpeed) * Time.deltaTime);
    }

    public void Mahdiar_StopRun()
    {
        RunSpeed = 0;
    }

    public void ChangeState()
    {
        if (MahdiarStateState == MahdiarStateEnum.Mahdiar)
        {
            MahdiarStateState = MahdiarStateEnum.Mahdiar_Morgh;

        }
        else if (MahdiarStateState == MahdiarStateEnum.Mahdiar_Morgh)
        {
            MahdiarStateState = MahdiarStateEnum.Mahdiar;

        }

        // The form toggles and that form's run animation plays at once, so Mahdiar becomes
        // Mahdiar_Morgh and plays Mahdiar_Morgh_Run.
        Animator.Play(MahdiarStateState + "_Run");
    }

    public void MooshakFire()
    {
        Debug.Log("Fire");
    }

    public void ActiveBoost()
    {
        ChangeState();

        // Controller_Boost pairs ActiveBoost with DeactiveBoost, and each call flips the form and
        // adds or removes the same 3 speed.
        RunSpeed += 3;
    
        Manager_Audio.Instance.BackgroundMusicSpeedup();
    }

    public void DeactiveBoost()
    {
        ChangeState();

        RunSpeed -= 3;

        Manager_Audio.Instance.BackgroundMusicSpeedReset();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Every collision marks the player as grounded, including contact with an enemy.
        if (!State.Equals("Run"))
        {
            Animator_SetState("Run");
        }

        _characterIsOnEarth = true;

        if (col.transform.tag.Equals("Enemy"))
        {
            Animator.Play("Mahdiar_Fight");

            col.transform.SendMessage("StartBurnEffect", SendMessageOptions.DontRequireReceiver);

            // Contact restarts the countdown at 2 seconds, and OnCollisionStay2D then spends it.
            _enemyKillDelay = 2;

            Debug.Log("Killig [" + col.transform.name + "]");
        }
    }

    void OnCollisionStay2D(Collision2D col)
    {
        if (col.transform.tag.Equals("Enemy"))
        {
            // The fight animation is replayed only if another state replaced it, so it isn't
            // restarted on every physics step.
            if (!Animator.GetCurrentAnimatorStateInfo(0).IsName("Mahdiar_Fight"))
            {
                Animator.Play("Mahdiar_Fight");
            }

            _enemyKillDelay -= Time.deltaTime;

            // Once the countdown is spent, this branch runs again on each following stay callback
            // for as long as contact lasts.
            if (_enemyKillDelay <= 0)
            {
                Animator_SetState("Idle");
                col.transform.SendMessage("Kill", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.transform.tag.Equals("Enemy"))
        {
            _enemyKillDelay = 2;

            Animator_SetState("Run");

            // Separation resets the countdown, returns to the run animation and asks the enemy to
            // stop its effect.
            col.transform.SendMessage("DisableBornEffect", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void Mahdiar_Jump()
    {
        // A jump passes three gates: the 0.1-second lock from the last jump, ground contact since
        // then, and the Run state.
        if (!_allowJump) return;

        if (!_characterIsOnEarth) return;

        if (!State.Equals("Run")) return;

        Animator_SetState("Jump");

        //add jump force
        if (MahdiarStateState == MahdiarStateEnum.Mahdiar)
        {
            _jumpPower = JumpMahdiarPower;
        }
        else if (MahdiarStateState == MahdiarStateEnum.Mahdiar_Morgh)
        {
            _jumpPower = JumpMorghPower;
        }

        // The camera widens its zoom briefly for the jump.
        Manager_Camera.Instance.CameraJumpZoom();

        _playerRigidbody2D.AddForce(new Vector2(0, _jumpPower), ForceMode2D.Impulse);

        _allowJump = false;
        _characterIsOnEarth = false;

        Invoke("Enable_Jump", 0.1f);

    }

    public void Enable_Jump()
    {
        _allowJump = true;
    }

    public void Mahdiar_Slide()
    {
        if (!State.Equals("Run")) return;

        if (!_characterIsOnEarth) return;

        // Slide changes only the camera zoom and the animation, and it applies no force.
        Manager_Camera.Instance.CameraSlideZoom();

        Animator_SetState("Slide");
    }

    public Vector3 GetMahdiarPosition()
    {
        return transform.position;
    }

    private void Animator_SetState(string _name)
    {
        // The form prefix is added here, so Animator_SetState("Jump") in Mahdiar form plays
        // Mahdiar_Jump.
        _name = MahdiarStateState + "_" + _name;

        if (string.IsNullOrEmpty(_name)) return;

        Animator.Play(_name);
    }

    public enum MahdiarStateEnum
    {
        Mahdiar, Mahdiar_Morgh
    }
}
