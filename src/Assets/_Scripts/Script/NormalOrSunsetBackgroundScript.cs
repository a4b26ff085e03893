/*
 * Shows the sunset background instead of the normal one once GameStateScript.isTalkedWithCarpenter
 * is set.
 */
using UnityEngine;

public class NormalOrSunsetBackgroundScript : MonoBehaviour
{
    public GameObject sunsetBackgroundGameObject;
    public GameObject normalBackgroundGameObject;

    // Use this for initialization
    void Start ()
    {
        // Checked only in Start, so a change to the flag shows after the scene loads again.
        if(GameStateScript.isTalkedWithCarpenter)
        {
            sunsetBackgroundGameObject.SetActive(true);
            normalBackgroundGameObject.SetActive(false);
        }
        else
        {
            sunsetBackgroundGameObject.SetActive(false);
            normalBackgroundGameObject.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
