/*
 * Switches this object's BoxCollider on or off. The private methods are reachable through
 * SendMessage, and objects without a BoxCollider ignore both calls.
 */
using UnityEngine;

public class colCanBeDisabled : MonoBehaviour {
	
	void enable () {
		if(gameObject.GetComponent<BoxCollider>()){
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}		
	}
	
	void disable () {	
		if(gameObject.GetComponent<BoxCollider>()){
			gameObject.GetComponent<BoxCollider>().enabled = false;
		}		
	}
}
