/*
 * Acts once: the first Player-tagged collider to enter makes Manager_Background show its selected
 * background, and later entries are ignored until EnableTrigger is called.
 */
using UnityEngine;

public class Trigger_ChangeBackground : MonoBehaviour
{
    private bool disableTrigger = false;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(disableTrigger)return;

        if (col.tag.Equals("Player"))
        {
            DisabeTrigger();
            Manager_Background.Instance.ChangeBackground();
        }
    }

    public void EnableTrigger()
    {
        disableTrigger = false;
    }

    public void DisabeTrigger()
    {
        disableTrigger = true;
    }
}
