/*
 * Destroys this object DestroyWait seconds after it starts, unless AutomaticDestroy is off or the
 * wait is negative.
 */
using System;
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
    public bool AutomaticDestroy = true;
    
    [Range(-1, 30)]
    public int DestroyWait = 10;

	// Use this for initialization
	void Start ()
	{
        if (AutomaticDestroy && DestroyWait >= 0)
        {
            Destroy(gameObject, DestroyWait);
        }


	}
}
