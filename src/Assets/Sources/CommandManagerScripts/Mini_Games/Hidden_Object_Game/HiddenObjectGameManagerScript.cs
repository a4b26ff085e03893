/*
 * Runs a hidden-object round. Start builds one name label per item in the panel and numbers items
 * and labels alike, items report clicks through PickedUp, and Update starts the win sequence once
 * every item has been counted. The win sequence sets the solved flag for the chosen level and
 * loads the scene that level returns to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HiddenObjectGameManagerScript : MonoBehaviour
{

    public static HiddenObjectGameManagerScript instance;
    public Text counterText;
    public HiddenObjectItemScript[] hiddenObjectItemScripts;
    public GameObject itemNamesPanelContentGameObject;
    public GameObject itemNameGameObjectPrefab;
    public Sprite uiItemNameDisableBackgroundSpritePrefab;
    /// <summary>
    /// Selects which solved flag is set and which scene is loaded after a win.
    /// </summary>
    public WhatIsLevel whatIsLevel;

    public enum WhatIsLevel
    {
        schoolStore,
        homeStore,
        toolsBoard

    }
    [HideInInspector]
    public HiddenObjectUIItemNameScript[] hiddenObjectUIItemNameScripts;


    private AudioSource audioSourceComponent;
    private Animator counterAnimator;
    private bool winned;
    private int counter = 0;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        audioSourceComponent = GetComponent<AudioSource>();
        counterAnimator = counterText.transform.parent.gameObject.GetComponent<Animator>();
        // Index -1 only writes the starting "0/N" text without counting.
        PickedUp(-1);

        hiddenObjectUIItemNameScripts = new HiddenObjectUIItemNameScript[hiddenObjectItemScripts.Length];
        for (int i = 0; i < hiddenObjectItemScripts.Length; i++)
        {
            HiddenObjectUIItemNameScript hiddenObjectUIItemNameScript = Instantiate(itemNameGameObjectPrefab).GetComponent<HiddenObjectUIItemNameScript>();
            // The item's index is its array position, so PickedUp can grey out the matching label.
            hiddenObjectItemScripts[i].index = i;
            hiddenObjectUIItemNameScript.textComponent.text = hiddenObjectItemScripts[i].itemName;
            hiddenObjectUIItemNameScript.index = hiddenObjectItemScripts[i].index;
            // Setting parent this way keeps the world transform, so the scale is reset to 1
            // afterwards.
            hiddenObjectUIItemNameScript.gameObject.transform.parent = itemNamesPanelContentGameObject.transform;
            hiddenObjectUIItemNameScript.transform.localScale = new Vector3(1f, 1f, 1f);
            hiddenObjectUIItemNameScripts[i] = hiddenObjectUIItemNameScript;
        }
    }



    void Update()
    {

        // winned keeps the coroutine from starting again on later frames. With five items, the
        // fifth pick makes 5/5 and starts it.
        if (counter == hiddenObjectItemScripts.Length && !winned)
        {
            winned = true;
            StartCoroutine(WinIEnumerator());
        }



    }

    IEnumerator WinIEnumerator()
    {
        if (audioSourceComponent != null)
        {
            audioSourceComponent.Play();
        }
        // The three-second wait lets the win sound play before the scene changes.
        yield return new WaitForSeconds(3);
        if (whatIsLevel == WhatIsLevel.schoolStore)
        {
            GameStateScript.isMiniGameSchoolStoreHiddenObjectSolved = true;
            SceneManagerScript.instance.LoadScene("School");
        }
        else if (whatIsLevel == WhatIsLevel.homeStore)
        {
            GameStateScript.isMiniGameHomeStoreHiddenObjectSolved = true;
            SceneManagerScript.instance.LoadScene("OutHome");
        }
        else if (whatIsLevel == WhatIsLevel.toolsBoard)
        {
            GameStateScript.isMiniGameToolsBoardSolved = true;
            SceneManagerScript.instance.LoadScene("Carpentry");
        }


    }

    public void PickedUp(int index)
    {
        // Any negative index only refreshes the text, and every other call counts once. Callers
        // must not repeat an item; HiddenObjectItemScript guards this with isPickedUp.
        if (index < 0)
        {
            counterText.text = counter + "/" + hiddenObjectItemScripts.Length;
        }


        else
        {
            counter++;
            hiddenObjectUIItemNameScripts[index].backgoundImage.sprite = uiItemNameDisableBackgroundSpritePrefab;
            counterText.text = counter + "/" + hiddenObjectItemScripts.Length;
            counterAnimator.SetTrigger("Pulse");
        }

    }
}
