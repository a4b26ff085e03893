using UnityEngine;
using UnityEngine.SceneManagement;

public class OutCarpentryHamkelasiScript : MonoBehaviour {

    void Start()
    {
        // Hidden until the carpenter talk has happened; an inactive object also gets no Update.
        if (!GameStateScript.isTalkedWithCarpenter)
        {
            gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
