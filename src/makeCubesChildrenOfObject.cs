/*
 * Makes pickUp-tagged bodies inside this trigger take the parent's rigidbody velocity on each
 * physics step.
 */
using UnityEngine;

public class makeCubesChildrenOfObject : MonoBehaviour {
	
	public Transform platformNull;

	void OnTriggerStay(Collider col){
		if(col.gameObject.tag == "pickUp"){
			col.gameObject.rigidbody.velocity = transform.parent.rigidbody.velocity;
		}
	}
}
