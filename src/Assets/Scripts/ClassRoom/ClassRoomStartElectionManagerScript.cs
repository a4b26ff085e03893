/*
 * Defines a MonoBehaviour whose only callback, Start, is empty.
 */
using UnityEngine;

public class ClassRoomStartElectionManagerScript : MonoBehaviour 
{
	
	void Start () 
    {
	    
	}
	
	
}
