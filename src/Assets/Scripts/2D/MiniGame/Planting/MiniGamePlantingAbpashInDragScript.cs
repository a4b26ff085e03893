/*
 * Lets the Abpash object follow the mouse while isInDrag is set by GoToInDrag and cleared by
 * CancleInDrag. Its AudioSource plays while dragging and stops otherwise. Planting spots in states
 * 3 to 6 advance while touching it.
 */
using UnityEngine;

public class MiniGamePlantingAbpashInDragScript : MonoBehaviour
{
    public static MiniGamePlantingAbpashInDragScript instance;

    public bool isInDrag;

    private AudioSource audioSourceComponent;
    private void Start()
    {
        instance = this;
        audioSourceComponent = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (isInDrag)
        {
            if (!audioSourceComponent.isPlaying)
            {
                audioSourceComponent.Play();
            }
            if (Input.GetMouseButton(0))
            {
                // The object only follows while the pointer's world y is above -1.4; below that it
                // stays where it last was.
                if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -1.4)
                {
                    Vector3 mousePositionInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    transform.position = new Vector3(mousePositionInWorld.x, mousePositionInWorld.y, transform.position.z);
                }
            }
        }
        else
        {
            audioSourceComponent.Stop();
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
