/*
 * Drags this object with the mouse while the left button is held anywhere on screen, keeping the
 * offset from where the hold began. Its sound plays only during the drag.
 */
using UnityEngine;

public class MiniGameCarpetryArreScript : MonoBehaviour
{
    public static MiniGameCarpetryArreScript instance;

    private Collider2D collider2DComponent;
    private AudioSource audioSourceComponent;
    private Vector3 lastMouseWorldPosition;
    private Vector3 delta;
    private bool deltaSeted;
    Vector3 dragStartPosition = new Vector3();
    void Awake()
    {
        instance = this;
        collider2DComponent = GetComponent<Collider2D>();
    }

    void Start()
    {
        audioSourceComponent = GetComponent<AudioSource>();

    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (!audioSourceComponent.isPlaying)
            {
                audioSourceComponent.Play();
            }
            Vector3 currentPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            if (!deltaSeted)
            {
                // The offset is taken once per press and includes z, so the object keeps its
                // depth. Example: an object at (1,0) pressed at (0.5,0) gets delta (0.5,0), and
                // moving the mouse to (2,0) puts it at (2.5,0).
                delta = transform.position - currentPosition;
                dragStartPosition = transform.position;
                deltaSeted = true;
            }
            lastMouseWorldPosition = currentPosition;
            transform.position = currentPosition + delta;
        }
        else
        {
            deltaSeted = false;
            if (audioSourceComponent.isPlaying)
            {
                audioSourceComponent.Stop();
            }

        }



    }


}
