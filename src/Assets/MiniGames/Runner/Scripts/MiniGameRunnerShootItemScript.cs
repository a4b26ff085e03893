/*
 * Manages one thrown item. It is destroyed 2.5 units left of the camera, and when it hits a
 * Player-tagged object it moves to a separate layer, is pushed right and up, and is destroyed five
 * seconds later.
 */
using UnityEngine;

public class MiniGameRunnerShootItemScript : MonoBehaviour
{ 
    Rigidbody2D rigidBody2DComponent;

    Vector3 lastPosition;
    bool shouldDelete;
    // Start is called before the first frame update
    void Start()
    {
        rigidBody2DComponent = GetComponent<Rigidbody2D>();
        // lastPosition is set only here, so later comparisons are against the spawn position.
        lastPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x <= Camera.main.transform.position.x - 2.5f)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            gameObject.layer = LayerMask.NameToLayer("IgnoreMiniGameRunnerAreaEffector");
            rigidBody2DComponent.AddForce(new Vector2(100, 25));

            shouldDelete = true;
            Destroy(gameObject, 5);
        }
        // The remaining checks run only at collision time, not every frame.
        if (transform.position.x > lastPosition.x)
        {
            shouldDelete = true;
        }

        if (shouldDelete)
        {
            if (transform.position.x >= Camera.main.transform.position.x + 2.5f)
            {
                Destroy(gameObject);
            }
        }

        if (transform.position.x <= Camera.main.transform.position.x - 2.5f)
        {
            Destroy(gameObject);
        }
    }
}
