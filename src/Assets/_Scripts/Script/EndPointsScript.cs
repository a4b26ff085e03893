using UnityEngine;

/// <summary>
/// Per-scene singleton holding the end points that MovableCameraScript checks its edges against.
/// </summary>
public class EndPointsScript : MonoBehaviour
{
    public static EndPointsScript instance;

    public Collider2D rightEndPointCollider2D;
    public Collider2D leftEndPointCollider2D;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
