/*
 * Tags a trigger with a PointType, which Saw reads to pick sound, score and speed effects.
 */
using UnityEngine;

public class Cutpoint : MonoBehaviour {

	public PointType type;
}

public enum PointType {
	none,
	normal, 
	speedy,
	slow, 
	iron
}
