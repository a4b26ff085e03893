/*
 * Controls one level button of the level-select menu. At Start, the shared opened-level counter
 * and a purchase flag kept in PlayerPrefs decide the lock and stars, and a click starts the mini
 * game, first buying the level with gems when it is unpaid.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGamesLevelMenuElectricLevelButtonScript : MonoBehaviour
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

        // With the counter at 2, levels 1 and 2 open and level 3 stays locked.
        if (levelNumber - 1 < GameStateScript.maxLevelOpenedInMiniGameElectric)
        {
            canLoadLevel = true;
            lockGameObject.SetActive(false);
        }

        // The flag is keyed by object name plus tag, and a cost of 0 counts as already bought.
        if (PlayerPrefs.GetInt(name + tag) == 1 || countNeedGem == 0)
        {
            buyLvl = true;
        }

        if (levelNumber < GameStateScript.maxLevelOpenedInMiniGameElectric && buyLvl)
        {
            starsGameObject.SetActive(true);
        }

        buttonComponent.onClick.AddListener(() =>
        {
            if (canLoadLevel)
            {
                if (buyLvl)
                {
                    GameStateScript.levelMiniGameElectricWantLoadFromMenu = levelNumber;
                    GameStateScript.isInMiniGameFromOutOfGame = true;
                    SceneManagerScript.instance.LoadScene("MiniGameElectric");
                }
                else if(scrGameManager._Instance.BuyGem(countNeedGem))
                {
                    buyLvl = true;
                    PlayerPrefs.SetInt(name + tag, 1);
                    // Invoking onClick reruns this listener, which now takes the load branch.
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
