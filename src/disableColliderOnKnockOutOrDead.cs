/*
 * Turns its collider off on iAmDead or iAmKnockedOut, and back on on iAmAwake.
 */
using UnityEngine;

public class disableColliderOnKnockOutOrDead : MonoBehaviour {

	void iAmDead(){

		collider.enabled=false;

	}
	void iAmKnockedOut(){

		collider.enabled=false;

	}
	void iAmAwake(){
		
		collider.enabled=true;
		
	}
}
