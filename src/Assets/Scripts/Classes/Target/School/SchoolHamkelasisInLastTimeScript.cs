/*
 * Shows both hamkelasi objects only once GameStateScript.isTalkedWithCarpenter is set and hides
 * them before that. It uses the same flag as SchoolBackgroundScript's sunset switch.
 */
using UnityEngine;

public class SchoolHamkelasisInLastTimeScript : MonoBehaviour
{
    public GameObject hamkelasi1GameObject;
    public GameObject hamkelasi2GameObject;

    private void Start()
    {
		if(!GameStateScript.isTalkedWithCarpenter)
        {
            hamkelasi1GameObject.SetActive(false);
            hamkelasi2GameObject.SetActive(false);
        }
        else
        {
            hamkelasi1GameObject.SetActive(true);
            hamkelasi2GameObject.SetActive(true);
        }
    }

    void Update ()
    {
	
	}
}
