/*
 * Gets its Button on start and adds an empty click listener. The settings panel is actually
 * toggled by the menu manager's own listener.
 */
using UnityEngine;

public class SettingButtonScript : MonoBehaviour 
{
    public Animator settingPanelAnimator;
    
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
