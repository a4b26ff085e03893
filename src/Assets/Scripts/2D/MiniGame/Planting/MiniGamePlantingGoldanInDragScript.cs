/*
 * Draggable Goldan that follows the mouse above world y -1.4 while isInDrag is set. While it is
 * held, it activates the Goldan target so the target's placement check runs.
 */
using UnityEngine;

public class MiniGamePlantingGoldanInDragScript : MonoBehaviour
{
    public static MiniGamePlantingGoldanInDragScript instance;
    public AudioSource bigItemSFXAudioSource;
    public bool isInDrag;

    private void Start()
    {
        instance = this;
    }

    void Update()
    {
        if (isInDrag)
        {
            if (Input.GetMouseButton(0) && Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -1.4)
            {
                Vector3 mousePositionInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(mousePositionInWorld.x, mousePositionInWorld.y, transform.position.z);
                MiniGamePlantingGoldanScript.instance.gameObject.SetActive(true);
            }
            else
            {
                // Runs on any frame while isInDrag is set and the button is up or the pointer is
                // below -1.4. If the target reports correct placement, it plays the sound and
                // calls the planting manager's GoNextState, and it repeats this every such frame
                // until isInDrag is cleared.
                if (MiniGamePlantingGoldanScript.instance.inDragGameObjectIsInCorrectPlace)
                {
                    bigItemSFXAudioSource.Play();
                    MiniGamePlantingManagerScript.instance.GoNextState();
                }
            }
        }
    }

    public void GoToInDrag()
    {
        isInDrag = true;
    }
    public void CancleInDrag()
    {
        isInDrag = false;
    }
}
