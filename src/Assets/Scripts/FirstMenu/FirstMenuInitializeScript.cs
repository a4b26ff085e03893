/*
 * On start, makes 2D physics queries also hit trigger colliders; Update is empty.
 */
using UnityEngine;

public class FirstMenuInitializeScript : MonoBehaviour 
{
	
	void Start () 
    {
        Physics2D.queriesHitTriggers = true;
    }
	
	void Update () 
    {
	    
	}
}
