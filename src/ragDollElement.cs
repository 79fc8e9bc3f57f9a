/*
 * enableRagdoll makes this part's collider solid and its rigidbody physics-driven, and skips
 * either component when it is absent.
 */
using UnityEngine;

public class ragDollElement : MonoBehaviour {
	public void enableRagdoll() {
		if(GetComponent<Collider>()){ 
			GetComponent<Collider>().isTrigger = false;}
		if(GetComponent<Rigidbody>()) { 
			GetComponent<Rigidbody>().isKinematic = false;}
	}
}
