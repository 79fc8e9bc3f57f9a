/*
 * Keeps the collider off until the iAmDead message arrives, then enables it and retags the object
 * trig.
 */
using UnityEngine;

public class deathPickupTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
		collider.enabled=false;
	}

	void iAmDead(){
		if(GetComponent<Collider>()){
			GetComponent<Collider>().enabled=true;
		}
		gameObject.tag="trig";

	}
}
