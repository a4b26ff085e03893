using UnityEngine;
using UnityEngine.UI;

public class MiniGameRunnerManagerScript : MonoBehaviour
{
    public static MiniGameRunnerManagerScript instance;
    

    public Transform waitPointTransform;

    private void Awake()
    {
        // Set in Awake so that Mane objects can read the wait point from their first Update; a
        // later instance replaces it.
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
