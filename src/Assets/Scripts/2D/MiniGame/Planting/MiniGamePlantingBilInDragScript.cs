/*
 * Draggable Bil tool that follows the mouse above world y -1.4 while isInDrag is set. Each frame
 * it shows loadingGameObject while touching any planting spot in state 0 or 2, the two states that
 * wait on the Bil. Planting spots report finished work through UsedComplateInState, which keeps a
 * separate count for each of the two stages.
 */
using UnityEngine;

public class MiniGamePlantingBilInDragScript : MonoBehaviour
{
    public static MiniGamePlantingBilInDragScript instance;

    public GameObject loadingGameObject;
    public MiniGamePlantingChaleScript[] chaleScripts;

    private Collider2D collider2DComponent;

    public bool isInDrag;

    public int curUsedTimeState0;
    public int curUsedTimeState1;


    private void Start()
    {
        instance = this;
        collider2DComponent = GetComponent<Collider2D>();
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

        bool showAccept = false;
        // The first spot's grandparent being active is used as the switch for the whole check;
        // while it is inactive, the loading object is hidden.
        if (chaleScripts[0].gameObject.transform.parent.parent.gameObject.activeSelf)
        {
            for (int i = 0; i < chaleScripts.Length; i++)
            {
                if (collider2DComponent.IsTouching(chaleScripts[i].collider2DComponent))
                {
                    if (chaleScripts[i].curState == 0 || chaleScripts[i].curState == 2)
                    {
                        showAccept = true;
                        break;
                    }
                }
            }
        }

        // SetActive is only called when the visibility actually changes.
        if (!showAccept)
        {
            if (loadingGameObject.activeSelf)
            {
                loadingGameObject.SetActive(false);
            }
        }
        else
        {
            if (!loadingGameObject.activeSelf)
            {
                loadingGameObject.SetActive(true);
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

    /// <summary>
    /// state 0 counts the first stage and any other value counts the second. Only the second count
    /// ends the tool: four second-stage uses, one per spot, destroy it.
    /// </summary>
    public void UsedComplateInState(int state)
    {
        if (state == 0)
        {
            curUsedTimeState0++;
        }
        else
        {
            curUsedTimeState1++;
        }
        if (curUsedTimeState1 == 4)
        {
            Destroy(gameObject);
        }
    }
}
