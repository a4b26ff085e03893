/*
 * When the object tagged MiniGameCarpentryArreMainPoint hits it, spawns the impact effect under
 * its grandparent and destroys itself, lowering the child count that MiniGameCarpetryCutItemScript
 * watches.
 */
using UnityEngine;

public class MiniGameCarpetryGoalPointScript : MonoBehaviour
{
    public GameObject impactGameObject;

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
        if (other.gameObject.tag == "MiniGameCarpentryArreMainPoint")
        {
            Instantiate(impactGameObject, transform.position, Quaternion.identity, transform.parent.parent);
            Destroy(this.gameObject);
        }
    }
}
