/*
 * Draggable Bazr object that follows the mouse above world y -1.4 while isInDrag is set. Each
 * planting spot calls UsedComplate once when it takes the Bazr, which plays a sound.
 */
using UnityEngine;

public class MiniGamePlantingBazrScript : MonoBehaviour
{
    public static MiniGamePlantingBazrScript instance;

    public AudioSource smallItemSFXAudioSource;

    public bool isInDrag;

    private int curUsedTimeState;

    private void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (isInDrag && Input.GetMouseButton(0))
        {
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -1.4)
            {
                Vector3 mousePositionInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(mousePositionInWorld.x, mousePositionInWorld.y, transform.position.z);
            }
        }
    }

    public void CancleInDrag()
    {
        isInDrag = false;
    }
    public void GoToInDrag()
    {
        isInDrag = true;
    }

    public void UsedComplate()
    {
        curUsedTimeState++;
        smallItemSFXAudioSource.Play();
        // The object is destroyed on the fourth use, so one Bazr serves four planting spots.
        if (curUsedTimeState == 4)
        {
            Destroy(gameObject);
        }
    }
}
