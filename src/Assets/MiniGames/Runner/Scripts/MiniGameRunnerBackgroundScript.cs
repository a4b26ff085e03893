/*
 * Scrolls a two-piece background to the left and wraps each piece to the far side of the other
 * when it passes the end point, so the pieces tile endlessly.
 */
using UnityEngine;

public class MiniGameRunnerBackgroundScript : MonoBehaviour
{
    public GameObject[] movablePartGameObjects;
    public Transform revertPoitTransform;
    public Transform endPoitTransform;
    /// <summary>
    /// This speed is in world units per second.
    /// </summary>
    float movablePartMoveSpeed = 3;
    SpriteRenderer[] movablePartSpriteRenderers;
    
    // Start is called before the first frame update
    void Start()
    {
        movablePartSpriteRenderers = new SpriteRenderer[movablePartGameObjects.Length];
        for (int i = 0; i < movablePartSpriteRenderers.Length; i++)
        {
            movablePartSpriteRenderers[i] = movablePartGameObjects[i].GetComponent<SpriteRenderer>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        MoveMovablePart();
    }

    void MoveMovablePart()
    {
        // Parenting part 1 under part 0 lets one position change move both and keeps their seam
        // fixed; only entries 0 and 1 ever move.
        movablePartGameObjects[1].transform.parent = movablePartGameObjects[0].transform;
        movablePartGameObjects[0].transform.position += new Vector3(-movablePartMoveSpeed * Time.deltaTime, 0);

        for (int i = 0; i < movablePartGameObjects.Length; i++)
        {
            if (movablePartGameObjects[i].transform.position.x <= endPoitTransform.position.x)
            {
                // Unparenting first matters when part 0 wraps, because moving the parent would
                // otherwise drag part 1 along with it.
                movablePartGameObjects[1].transform.parent = null;
                if (i == 0)
                {
                    // With part 1 at x 4 and a width of 10, part 0 lands at 13.95; the 0.05
                    // overlap hides the seam.
                    movablePartGameObjects[i].transform.position = new Vector3(movablePartGameObjects[1].transform.position.x +
                        movablePartSpriteRenderers[0].bounds.size.x - 0.05f, movablePartGameObjects[0].transform.position.y, movablePartGameObjects[0].transform.position.z);
                }
                else
                {
                    movablePartGameObjects[i].transform.position = new Vector3(movablePartGameObjects[0].transform.position.x +
                        movablePartSpriteRenderers[1].bounds.size.x - 0.05f, movablePartGameObjects[1].transform.position.y, movablePartGameObjects[1].transform.position.z);
                }
                movablePartGameObjects[1].transform.parent = movablePartGameObjects[0].transform;
            }
        }
    }
}
