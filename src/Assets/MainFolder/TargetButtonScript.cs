/*
 * Base for buttons that send the player character to a spot before acting. Unless the button is
 * already reached or the character is in dialog, a click asks ObnezoCharacterScript to walk to
 * goalPoint, or to the trigger itself when goalPoint is unset. Each frame, OnUpdate checks that
 * this trigger is the character's current target and touches its collider, then calls Reached
 * once. Subclasses override the On… hooks and must call the base versions, or buttonComponent and
 * the click listener are never set up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TargetButtonScript : MonoBehaviour {

    public Collider2D triggerCollider2D;
    public Transform goalPoint;

    protected Button buttonComponent;

    void Awake()
    {
        OnAwake();
    }

    void Start () {
        OnStart();
	}

    void Update()
    {
        OnUpdate();
    }

    bool reached = false;

    protected virtual void OnAwake()
    {
        buttonComponent = GetComponent<Button>();
    }

    protected virtual void OnStart()
    {
        buttonComponent.onClick.AddListener(OnButtonClick);
    }

    protected virtual void OnUpdate()
    {
        // The target comparison stops a character heading elsewhere from firing this button just
        // by passing through its trigger.
        if (    !reached
            && buttonComponent.enabled == true 
            && buttonComponent.interactable == true
            && ObnezoCharacterScript.instance.targetCollider2D
            && ObnezoCharacterScript.instance.targetCollider2D.GetHashCode() == triggerCollider2D.GetHashCode() 
            && triggerCollider2D.IsTouching(ObnezoCharacterScript.instance.collider2DComponent)) 
        {
            Reached();
        }
    }

    protected virtual void OnButtonClick()
    {
        if (!reached && !ObnezoCharacterScript.instance.isInDialog)
        {
            ObnezoCharacterScript.instance.SetTarget(triggerCollider2D.transform.position, triggerCollider2D, goalPoint != null ? goalPoint.position : triggerCollider2D.transform.position);
        }
    }

    protected virtual void Reached()
    {
        reached = true;
    }
}
