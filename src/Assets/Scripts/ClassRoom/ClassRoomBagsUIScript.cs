/*
 * Drives the bag-search panel. Clicking a closed bag shows its image and hides that bag's button.
 * Clicking the matching open button closes it and counts it. After three bags are counted, Update
 * shows the finish button, which loads the classroom cinematic. bagIsOpen allows only one bag to
 * be open at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassRoomBagsUIScript : MonoBehaviour 
{
    public GameObject bagsUICanvasGameObject;
    public AudioSource ohIFoundThatAudioSource;

    public Button finishButton;

    public Button greenBagButton;
    public Button blueBagButton;
    public Button redBagButton;

    public Button greenBagOpenButton;
    public Button blueBagOpenButton;
    public Button redBagOpenButton;

    /// <summary>
    /// True from a closed-bag click until that bag's open button is clicked. Clicks on other closed
    /// bags are ignored while it is set.
    /// </summary>
    bool bagIsOpen = false;

    public Image[] bagImages;
    
    AudioSource audioSourceComponent;

    /// <summary>
    /// Counts opened bags that have since been closed. Each open button hides itself after one
    /// click, so with three bags the count stops at 3.
    /// </summary>
    int curBagIndex = 0;
    bool allBagWatched = false;

	void Start () 
    {
        audioSourceComponent = GetComponent<AudioSource>();
        DeActiveAllBagImages();
        // Each open-button listener is attached only when that button is assigned. If one is
        // missing, that bag is never counted, the count stays below 3, and the finish button stays
        // hidden.
        if (greenBagOpenButton != null)
        {
            greenBagOpenButton.onClick.AddListener(() =>
            {
                // Closing clears the flag but leaves the bag image showing; the image is cleared
                // only when the next bag is clicked.
                bagIsOpen = false;
                curBagIndex++;
                greenBagOpenButton.gameObject.SetActive(false);
            });
        }
        if (redBagOpenButton != null)
        {
            redBagOpenButton.onClick.AddListener(() =>
            {
                bagIsOpen = false;
                curBagIndex++;
                // Of the three bags, only closing the red one plays the found-it clip.
                ohIFoundThatAudioSource.Play();
                redBagOpenButton.gameObject.SetActive(false);
            });
        }
        if (blueBagOpenButton != null)
        {
            blueBagOpenButton.onClick.AddListener(() =>
            {
                bagIsOpen = false;
                curBagIndex++;
                blueBagOpenButton.gameObject.SetActive(false);
            });
        }
        finishButton.onClick.AddListener(() =>
        {
            SceneManagerScript.instance.LoadScene("ClassRoomCinematic");
            // This is where the isInDialog state set by the bag button ends.
            ObnezoCharacterScript.instance.isInDialog = false;
        });
        greenBagButton.onClick.AddListener(() =>
        {
            if (!bagIsOpen)
            {
                bagIsOpen = true;
                audioSourceComponent.Play();
                DeActiveAllBagImages();
                // bagImages index 0 is green, 1 is blue and 2 is red, so the array needs at least
                // three entries.
                bagImages[0].gameObject.SetActive(true);
                greenBagButton.gameObject.SetActive(false);
            }
        });

        blueBagButton.onClick.AddListener(() =>
        {
            if (!bagIsOpen)
            {
                bagIsOpen = true;
                audioSourceComponent.Play();
                DeActiveAllBagImages();
                bagImages[1].gameObject.SetActive(true);
                blueBagButton.gameObject.SetActive(false);
            }
        });

        redBagButton.onClick.AddListener(() =>
        {
            if (!bagIsOpen)
            {
                bagIsOpen = true;
                audioSourceComponent.Play();
                DeActiveAllBagImages();
                bagImages[2].gameObject.SetActive(true);
                redBagButton.gameObject.SetActive(false);
            }
        });
    }
	
	void Update () 
    {
        // Checking activeSelf makes SetActive run once, not on every frame after the third bag.
        if (curBagIndex >= 3 && !finishButton.gameObject.activeSelf)
        {
            finishButton.gameObject.SetActive(true);
        }
	}

    /// <summary>
    /// Hides every bag image, so only the one activated next is visible.
    /// </summary>
    private void DeActiveAllBagImages()
    {
        for (int i = 0; i < bagImages.Length; i++)
        {
            bagImages[i].gameObject.SetActive(false);
        }
    }
}
