/*
 * On hitting a rigidbody that has pUp, calls activated with null on it, then calls deActivated
 * half a second later through turnOffpickUp.
 */
using UnityEngine;

public class knockRigidBody : MonoBehaviour {
	public GameObject objectIknocked;

	void OnCollisionEnter(Collision col){
		if(col.gameObject.rigidbody && col.gameObject.GetComponent<pUp>()) {
			col.gameObject.GetComponent<pUp>().activated(null);
			objectIknocked = col.gameObject;
			
			Invoke("turnOffpickUp", .5f);
				
		}
	}
	
	public void turnOffpickUp(){
		if(objectIknocked){
			objectIknocked.GetComponent<pUp>().deActivated();
			objectIknocked = null;
		}
	}
	
	void Update () {
	
	}
}
