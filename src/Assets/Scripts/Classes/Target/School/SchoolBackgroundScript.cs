/*
 * At scene start, shows the sunset background once GameStateScript.isTalkedWithCarpenter is set
 * and the normal background before that, keeping exactly one of the two active.
 */
using UnityEngine;

public class SchoolBackgroundScript : MonoBehaviour
{
    public GameObject normalBackgroundGameObject;
    public GameObject sunsetBackgroundGameObject;

    private void Start()
    {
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

    void Update ()
    {
	
	}
}
