/*
 * Places a camera rig once per scene load and then toggles two of its own box colliders against
 * the scene's end points every frame. Awake turns off every collider in allCollider2DComponents;
 * after a short delay the coroutine positions the rig relative to ObnezoCharacterScript.instance
 * in the School and OutHome scenes and switches them back on. Update needs
 * EndPointsScript.instance in the scene and at least two BoxCollider2D components on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovableCameraScript : MonoBehaviour
{
    Collider2D[] collider2DComponents;

    public Collider2D rightEdgeCollider2D;
    public Collider2D leftEdgeCollider2D;

    public Collider2D[] allCollider2DComponents;

    void Awake()
    {
        // Update treats the first box found as the right-side one and the second as the left-side
        // one.
        collider2DComponents = GetComponents<BoxCollider2D>();

        for(int i = 0;i < allCollider2DComponents.Length;i++)
        {
            allCollider2DComponents[i].enabled = false;
        }
    }

    void Start ()
    {
        StartCoroutine(FixPositionIEnumerator());
    }

    void Update()
    {
        // Each box is off exactly while its edge touches the matching end point and comes back on
        // as soon as contact ends.
        if(rightEdgeCollider2D.IsTouching(EndPointsScript.instance.rightEndPointCollider2D))
        {
            collider2DComponents[0].enabled = false;
        }
        else
        {
            collider2DComponents[0].enabled = true;
        }
        //-----
        if(leftEdgeCollider2D.IsTouching(EndPointsScript.instance.leftEndPointCollider2D))
        {
            collider2DComponents[1].enabled = false;
        }
        else
        {
            collider2DComponents[1].enabled = true;
        }
    }

    IEnumerator FixPositionIEnumerator()
    {
        // The character's position is read only after this 0.05 second wait.
        yield return new WaitForSeconds(0.05f);
        //-----
        if (SceneManagerScript.instance.GetSceneName() == "School")
        {
            // School: the rig follows the character's x, but at x of -2.5 or less it is pinned to
            // -3.23; a character at 1 puts the rig at 1, one at -4 puts it at -3.23.
            if(ObnezoCharacterScript.instance.transform.position.x > -2.5f)
            {
                this.transform.position = new Vector3(ObnezoCharacterScript.instance.transform.position.x,this.transform.position.y,this.transform.position.z);
            }
            else
            {
                this.transform.position = new Vector3(-3.23f,this.transform.position.y,this.transform.position.z);
            }
        }
        else if (SceneManagerScript.instance.GetSceneName() == "OutHome")
        {
            if (ObnezoCharacterScript.instance.transform.position.x > -3.0f)
            {
                // OutHome: past x 6 the character itself is moved back to 6.5 and the rig set to
                // 4.54; above -3 up to 6 the rig follows; at -3 or less it sits at -4.4. In other
                // scenes the rig is left where it is.
                if(ObnezoCharacterScript.instance.transform.position.x > 6.0f)
                {
                    ObnezoCharacterScript.instance.transform.position = new Vector3(6.5f, ObnezoCharacterScript.instance.transform.position.y, ObnezoCharacterScript.instance.transform.position.z);
                    this.transform.position = new Vector3(4.54f, this.transform.position.y, this.transform.position.z);
                }
                else
                {
                    this.transform.position = new Vector3(ObnezoCharacterScript.instance.transform.position.x, this.transform.position.y, this.transform.position.z);
                }
            }
            else
            {
                this.transform.position = new Vector3(-4.4f, this.transform.position.y, this.transform.position.z);
            }
        }
        //-----
        for (int i = 0; i < allCollider2DComponents.Length; i++)
        {
            allCollider2DComponents[i].enabled = true;
        }
    }
}
