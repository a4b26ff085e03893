/*
 * Runs a planting mini game in which six buttons each pick one item object to bring into view and
 * start dragging, while the other items stay parked far off screen. Other scripts report progress
 * through GoNextState, which advances a stage counter and hands each finished item to its target
 * script. Every frame Update turns off buttons whose item object no longer exists and checks
 * whether all watched sprites are fully opaque. Once they are, it marks the puzzle solved in
 * GameStateScript and, a single time, plays the win sound and loads the next scene after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MiniGamePlantingManagerScript : MonoBehaviour
{
    /// <summary>
    /// Static handle to the running manager, assigned in Start; with more than one instance, the
    /// last to start wins.
    /// </summary>
    public static MiniGamePlantingManagerScript instance;

    public AudioSource winAudioSource;

    /// <summary>
    /// Stage counter read by GoNextState: 0, 1 and 2 each finish one item, 3 does nothing, and
    /// every call adds one, so values above 3 fall through the switch.
    /// </summary>
    public int curItemWantState;

    /// <summary>
    /// The puzzle counts as solved only when every renderer here has an alpha of at least 1.
    /// </summary>
    public SpriteRenderer[] lastSpriteRenderers;

    /// <summary>
    /// Item currently brought to the origin for dragging; null until the first button press.
    /// </summary>
    public GameObject selectedItemGameObject;

    public GameObject bazrGameObject, bilGameObject, koodGameObject, khakGameObject, abPashGameObject, goldanGameObject;

    public Button bazrButton, bilButton, koodButton, khakButton, abPashButton, goldanButton;

    /// <summary>
    /// Set when the win coroutine starts and never cleared, so the win sound and scene load run
    /// only once even though Update keeps finding the puzzle solved.
    /// </summary>
    private bool isInSolveProcess;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;

        // Each of the six buttons follows the same pattern. Pressing the button of the item
        // already selected does nothing. Otherwise the previous item, if any, is told to leave its
        // drag state and parked at (1000, 1000), away from the play area, and then the new item is
        // moved to the origin and told to enter its drag state. SendMessage is used with its
        // default options, so a receiver without the named method logs an error.
        bazrButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != bazrGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    // Moving the old item away instead of disabling it keeps its object and
                    // scripts active for a later reselection.
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = bazrGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });

        bilButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != bilGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = bilGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });

        koodButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != koodGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = koodGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });

        khakButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != khakGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = khakGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });

        abPashButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != abPashGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = abPashGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });

        goldanButton.onClick.AddListener(() =>
        {
            if (selectedItemGameObject == null || selectedItemGameObject.GetHashCode() != goldanGameObject.GetHashCode())
            {
                if (selectedItemGameObject != null)
                {
                    selectedItemGameObject.SendMessage("CancleInDrag");
                    selectedItemGameObject.transform.position = new Vector3(1000, 1000);
                }

                selectedItemGameObject = goldanGameObject;
                selectedItemGameObject.transform.position = Vector3.zero;
                selectedItemGameObject.SendMessage("GoToInDrag");
            }
        });
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's overloaded null check is true once an object is destroyed, so a finished item's
        // button stops taking clicks; nothing here turns it back on.
        if (bazrGameObject == null)
        {
            bazrButton.interactable = false;
        }

        if (abPashGameObject == null)
        {
            abPashButton.interactable = false;
        }

        if (bilGameObject == null)
        {
            bilButton.interactable = false;
        }

        if (goldanGameObject == null)
        {
            goldanButton.interactable = false;
        }

        if (koodGameObject == null)
        {
            koodButton.interactable = false;
        }

        if (khakGameObject == null)
        {
            khakButton.interactable = false;
        }

        // An empty renderer array leaves isSolved true, so the scene would count as solved on the
        // first frame.
        bool isSolved = true;
        for (int i = 0; i < lastSpriteRenderers.Length; i++)
        {
            if (lastSpriteRenderers[i].color.a < 1)
            {
                isSolved = false;
                break;
            }
        }

        if (isSolved)
        {
            // The state flag is written on every frame while solved, but the coroutine below is
            // started only once because of isInSolveProcess.
            GameStateScript.isMiniGamePlantingSolved = true;

            if (!isInSolveProcess)
            {
                StartCoroutine(SolveIEnumerator());
            }
        }
    }

    IEnumerator SolveIEnumerator()
    {
        isInSolveProcess = true;

        winAudioSource.Play();
        // With Time.timeScale at 1 this gives the win sound 2.5 seconds before the scene changes.
        yield return new WaitForSeconds(2.5f);

        SceneManagerScript.instance.LoadScene("ObnezoRoom");

        yield break;
    }

    /// <summary>
    /// Called when the current item has been placed. For stages 0 to 2 it adds that item's finished
    /// form through its own script's singleton and destroys the matching drag object, then moves to
    /// the next stage.
    /// </summary>
    public void GoNextState()
    {
        switch (curItemWantState)
        {
            case 0:
                MiniGamePlantingGoldanScript.instance.AddGoldanToGame();
                Destroy(MiniGamePlantingGoldanInDragScript.instance.gameObject);

                break;

            case 1:
                MiniGamePlantingKhakDarGoldanScript.instance.AddKhakToGame();
                Destroy(MiniGamePlantingKhakInDragScript.instance.gameObject);

                break;

            case 2:
                MiniGamePlantingKoodScript.instance.AddKoodToGame();
                Destroy(MiniGamePlantingKoodInDragScript.instance.gameObject);

                break;

            case 3:
                break;
        }

        // Incremented even for stage 3 and beyond, so extra calls only raise the counter.
        curItemWantState++;
    }
}
