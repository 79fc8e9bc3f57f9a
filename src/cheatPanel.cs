/*
 * Holds a room manager reference and has an empty collision handler, so contacts do nothing.
 */
using UnityEngine;

public class cheatPanel : MonoBehaviour {
	
	public GameObject roomManager;
	
	
	public void OnCollisionEnter(Collision col) {
	}
	
	
	
}
