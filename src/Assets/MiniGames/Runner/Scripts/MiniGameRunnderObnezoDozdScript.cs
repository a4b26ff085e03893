/*
 * Reads arrow keys for the runner character. Up adds an upward impulse and the Jump trigger only
 * while grounded, and Down adds a downward impulse and the Slide trigger at any time.
 */
using UnityEngine;

public class MiniGameRunnderObnezoDozdScript : MonoBehaviour
{
    public Collider2D groundCollider2D;
    Collider2D collider2DComponent;
    Rigidbody2D rigidBody2DComponent;
    Animator animatorComponent;
    // Start is called before the first frame update
    void Start()
    {
        rigidBody2DComponent = GetComponent<Rigidbody2D>();
        collider2DComponent = GetComponent<Collider2D>();
        animatorComponent = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Grounded means the two colliders' axis-aligned bounding boxes overlap, not that the
            // shapes themselves touch.
            if (collider2DComponent.bounds.Intersects(groundCollider2D.bounds))
            {
                rigidBody2DComponent.AddForce(new Vector2(0, 5), ForceMode2D.Impulse);
                animatorComponent.SetTrigger("Jump");
            }
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            rigidBody2DComponent.AddForce(new Vector2(0, -5), ForceMode2D.Impulse);
            animatorComponent.SetTrigger("Slide");
        }
    }
}
