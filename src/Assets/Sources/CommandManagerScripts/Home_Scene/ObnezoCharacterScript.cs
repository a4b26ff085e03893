/*
 * Drives the player character. A left click outside dialogs becomes a horizontal walk target
 * pushed by physics force, and target buttons can call SetTarget with their own collider and a
 * point to face on arrival. The position is saved per scene in GameStateScript.obnezoLastPositions
 * every frame and restored in Start, so returning to a scene puts the character back where it was.
 * A short forward raycast stops it at objects tagged WallAndBlock. Other scripts reach it through
 * the static instance and set isInDialog to block clicks.
 */
using UnityEngine;
using UnityEngine.Events;

public class ObnezoCharacterScript : MonoBehaviour
{
    public static ObnezoCharacterScript instance;

    public Animator animatorComponent;
    public bool isInDialog;
    [HideInInspector]

    public Collider2D collider2DComponent;
    private Rigidbody2D rigidBody2DComponent;



    private Vector3 targetPointPosition;
    private float moveSpeed = 0.4f;
    private float runSpeed = 1.3f;


    private bool reachedToTarget = true;
    private bool wantToRun;
    public Collider2D targetCollider2D;



    /// <summary>
    /// Clicked point of the last collider-backed target. The 10000 values lie outside the ±100
    /// range this class treats as valid positions, so no real click matches before the first such
    /// target.
    /// </summary>
    private Vector2 lastClickedPositionWithTargetCollider2D = new Vector3(10000, 10000);
    private Vector3 goalPointPosition;
    private Vector3 firstScale;
    /// <summary>
    /// Counts the first five Update frames, during which the starting scale and facing are
    /// reapplied.
    /// </summary>
    private int setFirstScaleCounter;

    private string sceneName;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        rigidBody2DComponent = GetComponent<Rigidbody2D>();
        targetPointPosition = transform.position;
        collider2DComponent = GetComponent<Collider2D>();
        GameStateScript.lastObnezoSceneName = SceneManagerScript.instance.GetSceneName();
        sceneName = SceneManagerScript.instance.GetSceneName();
        firstScale = transform.localScale;

        // In SchoolHall at this story stage the saved position is skipped, so the character keeps
        // its scene-placed start.
        bool isInBeginHallSchoolMiniGame = SceneManagerScript.instance.GetSceneName() == "SchoolHall" && GameStateScript.isBagWatched && !GameStateScript.isTalkedWithTeacherInSchoolHall;

        if (!isInBeginHallSchoolMiniGame)
        {
            if (GameStateScript.obnezoLastPositions.ContainsKey(SceneManagerScript.instance.GetSceneName()))
            {
                // A saved position is restored only when its y is strictly between -3 and 3;
                // otherwise the scene-placed position stays.
                if (GameStateScript.obnezoLastPositions[SceneManagerScript.instance.GetSceneName()].y > -3)
                {
                    if (GameStateScript.obnezoLastPositions[SceneManagerScript.instance.GetSceneName()].y < 3)
                    {
                        transform.position = GameStateScript.obnezoLastPositions[SceneManagerScript.instance.GetSceneName()];
                    }
                }
            }
        }

        if (!GameStateScript.obnezoLastPositions.ContainsKey(sceneName))
        {
            // Positions with an x or y of magnitude 100 or more are never stored, here or in
            // Update.
            if (Mathf.Abs(instance.transform.position.x) < 100 && Mathf.Abs(instance.transform.position.y) < 100)
            {
                GameStateScript.obnezoLastPositions.Add(sceneName, transform.position);
            }
        }





        // Resets the target to the possibly restored position. The target set earlier still holds
        // the scene-placed position, which would make the character walk back there.
        ReverceTarget();

    }

    // Update is called once per frame
    void Update()
    {
        CheckForTarget();

        MoveToTarget();
        if (Mathf.Abs(instance.transform.position.x) < 100 && Mathf.Abs(instance.transform.position.y) < 100)
        {
            GameStateScript.obnezoLastPositions[sceneName] = transform.position;
        }


        if (setFirstScaleCounter < 5)
        {
            setFirstScaleCounter++;
            transform.localScale = firstScale;
            if (SceneManagerScript.instance.GetSceneName() == "OutHome")
            {

                if (transform.position.x < -2)
                {
                    transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                }
            }
            else if (SceneManagerScript.instance.GetSceneName() == "ObnezoRoom" && GameStateScript.isTalkedWithHamkelasiInCarpentry)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }

        }

        // Casts 0.1 units forward from a point 0.5 ahead of the center and 0.3 up. A WallAndBlock
        // hit moves the target to 0.1 ahead, below the 0.5 stop distance, so MoveToTarget stops on
        // the next frame. Example: at x = 2 facing +x, the target becomes 2.1.
        Vector3 origin = new Vector3(transform.position.x + ((transform.localScale.x > 0 ? -1 : 1) * 0.5f), transform.position.y + 0.3f, transform.position.z);
        Vector3 direction = transform.right * (transform.localScale.x > 0 ? -1 : 1);
        RaycastHit2D[] raycastHit2Ds = Physics2D.RaycastAll(origin, direction, 0.1f);

        foreach (RaycastHit2D raycastHit2D in raycastHit2Ds)
        {
            if (raycastHit2D)
            {
                if (raycastHit2D.collider.gameObject.tag == "WallAndBlock")
                {

                    targetPointPosition = transform.position + new Vector3(0.1f * (transform.localScale.x > 0 ? -1 : 1), 0);

                }
            }
        }

    }

    void CheckForTarget()
    {
        if (Input.GetMouseButtonDown(0))
        {

            if (!isInDialog)
            {
                Vector3 clickWorldPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                SetTarget(clickWorldPosition, null, new Vector3(10000, 10000));
            }


        }
    }

    void MoveForward()
    {
        // Negative x scale pushes along +x and positive along -x. Multiplying by Time.deltaTime
        // keeps the push per second roughly equal at any frame rate.
        rigidBody2DComponent.AddForce(transform.right * Time.deltaTime * 4000 * (transform.localScale.x > 0 ? -1 : 1), ForceMode2D.Force);
    }
    void MoveToTarget()
    {
        // Only x counts, and y is left to physics; within 0.5 units the target counts as reached.
        float distance = Vector2.Distance(new Vector2(targetPointPosition.x, 0), new Vector2(transform.position.x, 0));

        if (distance > 0.5f)
        {
            reachedToTarget = false;
            if (targetPointPosition.x >= transform.position.x)
            {
                transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }
            else
            {
                transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            }
            MoveForward();
            animatorComponent.SetBool(wantToRun ? "isInRun" : "isInWalk", true);
        }
        else
        {
            // Goals with x of 100 or more, such as the 10000 passed by clicks and ReverceTarget,
            // mean there is no facing point. Real goals turn the character toward them on arrival.
            if (goalPointPosition.x < 100 )
            {
                if (transform.position.x < goalPointPosition.x)
                {
                    transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                }
                else
                {
                    transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
                }
            }
            reachedToTarget = true;
            wantToRun = false;
            animatorComponent.SetBool("isInWalk", false);
            animatorComponent.SetBool("isInRun", false);

        }


    }

    public void SetTarget(Vector3 targetPosition, Collider2D tCollider2D, Vector3 goalPointPosition)
    {
        this.goalPointPosition = goalPointPosition;

        if (tCollider2D != null)
        {
            lastClickedPositionWithTargetCollider2D = targetPosition;
            targetCollider2D = tCollider2D;
        }
        else
        {
            // A null-collider call at the exact x and y of the last collider-backed target is
            // ignored, so a repeat at that point does not clear targetCollider2D or the target.
            // goalPointPosition has already been replaced by then.
            if (lastClickedPositionWithTargetCollider2D.x == targetPosition.x && lastClickedPositionWithTargetCollider2D.y == targetPosition.y)
            {
                return;
            }
            targetCollider2D = null;
        }
        targetPointPosition = targetPosition;
        // A new target set while still walking switches to running; MoveToTarget clears wantToRun
        // on arrival.
        if (!reachedToTarget)
        {
            wantToRun = true;

        }
    }

    public void ReverceTarget()
    {
        SetTarget(gameObject.transform.position, null, new Vector3(10000, 10000));
    }
}
