/*
 * Holds one text line and a delay value as inspector data.
 */
using UnityEngine;

public class dialog : MonoBehaviour {

	public string text;
	public float delay;


}
