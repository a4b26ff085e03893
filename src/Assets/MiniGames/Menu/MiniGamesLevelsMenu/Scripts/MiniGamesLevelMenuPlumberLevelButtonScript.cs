/*
 * Backs one level button on the level-select menu. Start sets the lock and stars from the shared
 * opened-level counter and a saved purchase flag, and a click either loads the mini game or, for
 * an unpaid level, tries to buy it with gems first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesLevelMenuPlumberLevelButtonScript : MonoBehaviour
{
    public int levelNumber;
    public int countNeedGem = 1000;

    Button buttonComponent;
    GameObject starsGameObject;

    GameObject lockGameObject;
    bool canLoadLevel;
    bool buyLvl;

    // Start is called before the first frame update
    void Start()
    {
        buttonComponent = GetComponent<Button>();
        starsGameObject = transform.GetChild(0).gameObject;
        lockGameObject = transform.GetChild(1).gameObject;

        if (levelNumber - 1 < GameStateScript.maxLevelOpenedInMiniGamePlumber)
        {
            canLoadLevel = true;
            lockGameObject.SetActive(false);
        }

        if (PlayerPrefs.GetInt(name + tag) == 1 || countNeedGem == 0)
        {
            buyLvl = true;
        }

        // Stars need the counter above levelNumber, so with the counter at 4 only bought levels 1
        // to 3 show them.
        if (levelNumber < GameStateScript.maxLevelOpenedInMiniGamePlumber && buyLvl)
        {
            starsGameObject.SetActive(true);
        }

        buttonComponent.onClick.AddListener(() =>
        {
            if (canLoadLevel)
            {
                if (buyLvl)
                {
                    GameStateScript.levelMiniGamePlumberWantLoadFromMenu = levelNumber;
                    GameStateScript.isInMiniGameFromOutOfGame = true;
                    SceneManagerScript.instance.LoadScene("MiniGamePlumber");
                }
                else if(scrGameManager._Instance.BuyGem(countNeedGem))
                {
                    buyLvl = true;
                    PlayerPrefs.SetInt(name + tag, 1);
                    // If BuyGem returns false nothing else happens; on success this reinvocation
                    // loads the scene.
                    buttonComponent.onClick.Invoke();
                }
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
