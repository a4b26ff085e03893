/*
 * Judges a cut. The mini-game is solved once every child of goalPointsGameObject is gone, and it
 * fails once the main point collider has touched this piece's inner or outer collider for
 * falseCutTime seconds in total. Each outcome is reported to MiniGameCarpetryManagerScript at most
 * once.
 */
using UnityEngine;

public class MiniGameCarpetryCutItemScript : MonoBehaviour
{
    public static MiniGameCarpetryCutItemScript instance;
    public GameObject goalPointsGameObject;
    public GameObject complateGameObject;
    public GameObject nextGameObject;
    public Vector2 arreStartWantPosition;
    [HideInInspector]
    public float curFalseCutTime;
    [HideInInspector]
    public Collider2D innerCollider2D;
    [HideInInspector]
    public Collider2D outterCollider2D;
    [HideInInspector]
    public float falseCutTime = 8;


    private bool setFailed;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        // Needs at least two Collider2D on this object; the first found is taken as inner and the
        // second as outer.
        Collider2D[] collider2Ds = GetComponents<Collider2D>();
        innerCollider2D = collider2Ds[0];
        outterCollider2D = collider2Ds[1];
        setFailed = false;
    }

    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        if (goalPointsGameObject.transform.childCount == 0 && !complateGameObject.activeSelf)
        {
            complateGameObject.SetActive(true);
            MiniGameCarpetryManagerScript.instance.Solved();
        }



        if (innerCollider2D.IsTouching(MiniGameCarpetryArreMainPointScript.instance.collider2DComponent) || outterCollider2D.IsTouching(MiniGameCarpetryArreMainPointScript.instance.collider2DComponent))
        {
            if(!complateGameObject.activeSelf)
            {
                // Touch time accumulates and never resets, so 8 seconds of contact spread over
                // several touches also fails.
                curFalseCutTime += Time.deltaTime;
            }

        }
        if (curFalseCutTime >= falseCutTime && !setFailed)
        {
            MiniGameCarpetryManagerScript.instance.Failed();
            setFailed = true;
        }

    }




}
