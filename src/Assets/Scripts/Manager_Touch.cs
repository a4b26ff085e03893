/*
 * Turns a press and drag into a jump or a slide. A new mouse press or a first-touch begin records
 * the start point and arms a TimeStep countdown. Once the press has lasted that long, each frame
 * compares the current height with the start: upward calls Mahdiar_Jump and downward calls
 * Mahdiar_Slide. The call repeats every frame while held, and Controller_Player's own checks limit
 * the repeats.
 */
using UnityEngine;
 
public class Manager_Touch : MonoBehaviour
{
    [Range(0.01f, 1)]
    public float TimeStep = 0.1f;
    private float timeStep;
    private Vector2 PositionTouchStart;

    void Update()
    {
        if(!Manager_Gameplay.Instance.Playing) return; 
        
        Vector2 currentPosition;

        bool isTouched = false;

        //mouse for pc
        if (Application.platform != RuntimePlatform.Android)
        {
            isTouched = Input.GetMouseButton(0);
            currentPosition = Input.mousePosition;

            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                PositionTouchStart = currentPosition;
                timeStep = TimeStep;
            }
        }
        else //touch for mobile
        {
            isTouched = Input.touchCount > 0;
            // With no touch the frame ends here, so currentPosition is set on every path that
            // reaches the comparison.
            if (!isTouched) return;
            currentPosition = Input.touches[0].position;

            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                PositionTouchStart = currentPosition;
                timeStep = TimeStep;
            }
        }

        if(isTouched)
        {
            timeStep-=Time.deltaTime;
            
            if (timeStep <= 0)
            {
                // Equal heights trigger neither action, while a start y of 200 and a current y of
                // 260 is an upward drag and a jump.
                if (PositionTouchStart.y<currentPosition.y)
                {
                    Controller_Player.Instance.Mahdiar_Jump();
                }

                if (PositionTouchStart.y > currentPosition.y)
                {
                    Controller_Player.Instance.Mahdiar_Slide();
                }
            }
        }
    }
}
