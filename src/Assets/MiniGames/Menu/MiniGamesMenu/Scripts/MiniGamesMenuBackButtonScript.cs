using UnityEngine;
using UnityEngine.UI;

public class MiniGamesMenuBackButtonScript : MonoBehaviour
{
    Button buttonComponent;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a Button on the same object; the listener is added once and returns to the
        // FirstMenu scene.
        buttonComponent = GetComponent<Button>();
        buttonComponent.onClick.AddListener(() =>
        {
            SceneManagerScript.instance.LoadScene("FirstMenu");
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
