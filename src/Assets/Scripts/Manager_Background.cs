/*
 * Spawns each new stretch of scenery at a given position and scatters random items around it, and
 * each item is destroyed after 60 seconds. After every eight stretches, the next one is a black
 * transition piece that also switches the theme for the stretches that follow. The theme steps up
 * to index 4 and then is picked at random. Items per stretch grow by one every 20 seconds after a
 * 5-second delay, up to 3. ChangeBackground separately shows only the selected Background entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Manager_Background : MonoBehaviour
{
    public static Manager_Background Instance;

    public List<GameObject> Item;
    public int SelectedBackground;
    public List<GameObject> Background;
    public List<GameObject> Forground;

    public GameObject ForgroundPrefab;
    public GameObject BackgroundBlack;

    public int BackgroundCount;

    public Vector3 NextBackgroundPosition;
    private Vector3 newBackgroundPosition;

    [Range(0, 10)]
    public int BackgroundItemCount = 2;

    void Awake()
    {
        Instance = this;

       
    }

    // Use this for initialization
    void Start()
    {
        // Scenery starts with the first theme.
        ForgroundPrefab = Forground[0];

        InvokeRepeating("AddBackgroundItemCount", 5, 20);
    }

    public void ChangeBackground()
    {
        for (int i = 0; i < Background.Count; i++)
        {
            Background[i].SetActive(false);
        }

        Background[SelectedBackground].SetActive(true);
    }

    public void InstantiateNextBackground(Vector3 _newBackgroundPosition)
    {
        Transform newBackground;

        // BackgroundCount counts stretches already made, so the switch happens on the 9th, 17th
        // and so on. At count 8 with SelectedBackground 0, later stretches use Forground[1].
        if (BackgroundCount > 0 && BackgroundCount % 8 == 0)
        {
          

            if (SelectedBackground < 4)
            {
                SelectedBackground += 1;
            }
            else
            {
                // Integer Random.Range excludes its upper bound, so this picks 0 to 3.
                SelectedBackground = Random.Range(0,4);
            }

            ForgroundPrefab = Forground[SelectedBackground];
            newBackground = Instantiate(BackgroundBlack, _newBackgroundPosition, Quaternion.identity).transform;
            // A copy takes its template's active state, so it is activated explicitly.
            newBackground.gameObject.SetActive(true);
        }
        else
        {
            newBackground = Instantiate(ForgroundPrefab, _newBackgroundPosition, Quaternion.identity).transform;
        }

        newBackground.name = "FrontBackground";

        newBackgroundPosition = newBackground.position;

        for (int i = 0; i < BackgroundItemCount; i++)
        {
            // Each item's x is drawn from 20 units left to 30 units right of the previous item's
            // x, so from 100 the first lands between 80 and 130 and later ones drift forward.
            newBackgroundPosition.x = Random.Range(newBackgroundPosition.x - 20, newBackgroundPosition.x + 30);
       
            AddItem(newBackgroundPosition);
        }

        BackgroundCount += 1;
    }

    private void AddItem(Vector3 itemPosition)
    {
        // Items sit at a fixed ground height of -6.
        itemPosition.y = -6;

        GameObject item = Instantiate(Item[Random.Range(0, Item.Count)], itemPosition, new Quaternion(0, 0, 0, 0));

        Destroy(item, 60); 
    }

    void AddBackgroundItemCount()
    {
        // Growth stops at 3 even though the inspector range allows up to 10.
        if (BackgroundItemCount < 3)
        {
            BackgroundItemCount += 1;
        }
    }

}
