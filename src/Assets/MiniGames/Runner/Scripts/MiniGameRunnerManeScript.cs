/*
 * Moves an enemy left to the manager's wait point, holds it there for waitTime seconds, then
 * shoves it left once. It is destroyed on touching a Player-tagged object, on passing 3 units left
 * of the camera, or, once it has stopped heading for the wait point, on passing 3 units right of
 * it.
 */
using UnityEngine;

public class MiniGameRunnerManeScript : MonoBehaviour
{
    bool shouldGoToWaitPoint = true;
    bool reachedWaitPoint;
    float moveSpeed1 = 2;
    float moveSpeed2 = 5;
    /// <summary>
    /// This is the number of seconds spent at the wait point before the shove.
    /// </summary>
    float waitTime = 7;
    float curWaitTime;
    bool shooted;

    Vector3 lastPosition;

    Rigidbody2D rigidBody2DComponent;
    // Start is called before the first frame update
    void Start()
    {
        lastPosition = transform.position;
        rigidBody2DComponent = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (shouldGoToWaitPoint && !reachedWaitPoint)
        {
            transform.position += new Vector3(-moveSpeed1 * Time.deltaTime, 0);
        }

        if (transform.position.x <= MiniGameRunnerManagerScript.instance.waitPointTransform.position.x)
        {
            shouldGoToWaitPoint = false;
            reachedWaitPoint = true;
        }

        if (reachedWaitPoint)
        {
            curWaitTime += Time.deltaTime;
            if (curWaitTime >= waitTime && !shooted)
            {
                shooted = true;

                // Without a ForceMode this is a continuous force applied for a single step, and
                // shooted keeps it to once.
                rigidBody2DComponent.AddForce(new Vector2(-300, 0));
            }
        }

        // lastPosition only follows leftward moves; any step to the right clears both wait flags.
        if (transform.position.x <= lastPosition.x)
        {
            lastPosition = transform.position;
        }
        else
        {
            shouldGoToWaitPoint = false;
            reachedWaitPoint = false;
        }
        if (!shouldGoToWaitPoint)
        {
            if (transform.position.x >= Camera.main.transform.position.x + 3)
            {
                Destroy(gameObject);
            }
        }
        if (transform.position.x <= Camera.main.transform.position.x - 3)
        {
            Destroy(gameObject);
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }
    }
}
