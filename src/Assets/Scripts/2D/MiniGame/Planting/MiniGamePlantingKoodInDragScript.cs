/*
 * Draggable Kood that follows the mouse above world y -1.4 while isInDrag is set, activating its
 * target zone while held. Unlike the other dragged items, it tints its own sprite to show
 * placement. When it is released with the target reporting correct placement, it plays a sound and
 * calls the planting manager's GoNextState.
 */
using UnityEngine;

public class MiniGamePlantingKoodInDragScript : MonoBehaviour
{
    public static MiniGamePlantingKoodInDragScript instance;
    public AudioSource smallItemSFXAudioSource;

    public bool isInDrag;

    private SpriteRenderer spriteRendererComponent;

    private void Start()
    {
        instance = this;
        spriteRendererComponent = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        if (isInDrag)
        {
            if (Input.GetMouseButton(0) && Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -1.4)
            {
                Vector3 mousePositionInWorld = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(mousePositionInWorld.x, mousePositionInWorld.y, transform.position.z);
                MiniGamePlantingKoodScript.instance.gameObject.SetActive(true);
                // The flag read here comes from the target's Update, so the tint can follow the
                // target's check by up to one frame.
                if (MiniGamePlantingKoodScript.instance.inDragGameObjectIsInCorrectPlace)
                {
                    spriteRendererComponent.color = Color.green;
                }
                else
                {
                    spriteRendererComponent.color = Color.white;
                }
            }
            else
            {
                // Repeats on every frame the button is up and isInDrag is still set, as long as
                // the placement flag stays true.
                if (MiniGamePlantingKoodScript.instance.inDragGameObjectIsInCorrectPlace)
                {
                    smallItemSFXAudioSource.Play();
                    MiniGamePlantingManagerScript.instance.GoNextState();
                }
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
}
