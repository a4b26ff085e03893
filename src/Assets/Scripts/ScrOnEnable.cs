/*
 * Each time the object is enabled, calls SetGem on the game manager and then invokes the events
 * assigned in the inspector.
 */
using UnityEngine;

public class ScrOnEnable : MonoBehaviour 
{
    public UnityEngine.Events.UnityEvent events;

    public void OnEnable()
    {
        scrGameManager._Instance.SetGem();
        events.Invoke();
    }
}
