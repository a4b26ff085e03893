/*
 * Gets its Button on start and adds a click listener with an empty body, so clicking does nothing
 * here; Update is empty.
 */
using UnityEngine;

public class FirstMenuMiniGamesMenuButtonScript : MonoBehaviour 
{
    UnityEngine.UI.Button buttonComponent;
    
    
    void Start () 
    {
        buttonComponent = GetComponent<UnityEngine.UI.Button>();
        buttonComponent.onClick.AddListener(() =>
        {
        });
    }

    
	void Update () 
    {
	    
	}
}
