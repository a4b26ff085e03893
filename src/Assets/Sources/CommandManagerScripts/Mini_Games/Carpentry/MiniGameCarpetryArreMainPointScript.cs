using UnityEngine;

public class MiniGameCarpetryArreMainPointScript : MonoBehaviour
{
   public static MiniGameCarpetryArreMainPointScript instance;
    [HideInInspector]
    public Collider2D collider2DComponent;

    /// <summary>
    /// The collider is fetched in Awake so that it is ready for other scripts' Start.
    /// </summary>
    void Awake()
    {
        instance = this;
        collider2DComponent = GetComponent<Collider2D>();

    }

    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnCollisionEnter2D(Collision2D other)
    {

    }
}
