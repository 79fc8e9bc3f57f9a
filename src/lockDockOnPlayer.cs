/*
 * A Player collision sets obj1 to false on doorToLock's room01 component, if it has one.
 */
using UnityEngine;

public class lockDockOnPlayer : MonoBehaviour {
	public GameObject doorToLock;

	public void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "Player"){
			if(doorToLock.GetComponent<room01>()){
				doorToLock.GetComponent<room01>().obj1 = false;
			}
		}
	}
}
