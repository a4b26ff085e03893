using UnityEngine;

/// <summary>
/// Holds the ground collider that eggs test against. instance is set in Start, so it is null before
/// then.
/// </summary>
public class MiniGameEggCollectGroundScript : MonoBehaviour {

    public static MiniGameEggCollectGroundScript instance;

    public Collider2D collider2DComponent;

	// Use this for initialization
	void Start () {
        instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
