/*
 * Steers avoidance every frame with two line casts used as eyes: a hit on the upper line makes
 * Controller_Hamkelasi slide, and a hit on the lower line alone makes it jump. Nothing runs while
 * Controller_Health reports dead or while AI is off.
 */
using UnityEngine;

public class Controller_AI : MonoBehaviour
{
    public static Controller_AI Instance;

    public Transform TopStart;
    public Transform TopEnd;

    public Transform BottomStart;
    public Transform BottomEnd;

    private RaycastHit2D TopEye;
    private RaycastHit2D BottomEye;

    public bool AI = true;
    public bool AiDebug = true;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Controller_Health.Instance.Dead) return;
        if (!AI) return;

        Debug.DrawLine(TopStart.position, TopEnd.position, Color.red);

        TopEye = Physics2D.Linecast(TopStart.position, TopEnd.position);
        BottomEye = Physics2D.Linecast(BottomStart.position, BottomEnd.position);
        
        // The upper line is checked first, so when both lines hit, only Slide runs.
        if (TopEye.collider != null)
        {
            Controller_Hamkelasi.Instance.Slide();
        }
        else if (BottomEye.collider != null)
        {
            Controller_Hamkelasi.Instance.Jump();
        }
    }

    void OnDrawGizmos()
    {
        if (AiDebug)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(TopStart.position, TopEnd.position);
            Gizmos.DrawLine(BottomStart.position, BottomEnd.position);
        }
    }
}
