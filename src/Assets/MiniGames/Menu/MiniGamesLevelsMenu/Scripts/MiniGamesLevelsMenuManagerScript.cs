using UnityEngine;

public class MiniGamesLevelsMenuManagerScript : MonoBehaviour
{
    public GameObject electricLevelPanelGameObject;
    public GameObject caroetryLevelPanelGameOject;
    public GameObject plumberLevelPanelGameOject;
    // Start is called before the first frame update
    void Start()
    {
        // Each panel follows its own flag, so none, one or several panels can be visible; nothing
        // here enforces exactly one.
        caroetryLevelPanelGameOject.SetActive(GameStateScript.wantCaroetryLevelPanel);
        plumberLevelPanelGameOject.SetActive(GameStateScript.wantPlumberLevelPanel);
        electricLevelPanelGameObject.SetActive(GameStateScript.wantElectricLevelPanel);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
