using UnityEngine;
using UnityEngine.UI;

public class MiniGamesLevelsMenuBackButtonScript : MonoBehaviour
{
    Button buttonComponent;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same object; the listener is added once and returns to the
        // MiniGamesMenu scene.
        buttonComponent = GetComponent<Button>();
        buttonComponent.onClick.AddListener(() =>
        {
            SceneManagerScript.instance.LoadScene("MiniGamesMenu");
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
