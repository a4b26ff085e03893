/*
 * Plain Button handler that loads MiniGamePlumber on click, without the walk-to-target step that
 * TargetButtonScript subclasses use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PlumberMiniGamePlumberButtonScript : MonoBehaviour {

    private Button buttonComponent;

	void Start () {
        buttonComponent = GetComponent<Button>();

        buttonComponent.onClick.AddListener(() =>
        {
            SceneManagerScript.instance.LoadScene("MiniGamePlumber");
        });
    }
	
	void Update () {
		
	}
}
