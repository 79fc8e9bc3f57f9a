/*
 * While an object tagged tagLookingFor is inside this trigger, sets AlwaysShoot on each listed
 * turret that has a shooter. It clears the flag when such an object leaves, and turrets without a
 * shooter are skipped.
 */
using UnityEngine;

public class shootPlayerOnEnter : MonoBehaviour {
	public GameObject[] turrets;
	
	
	public string tagLookingFor;

	private void OnTriggerEnter(Collider col) {
	
		if(col.gameObject.tag == tagLookingFor) {
			turretsShoot();
		}
	}
	/// <summary>
	/// Stay sets the flag again each physics step, so another tagged object's exit only pauses
	/// firing briefly.
	/// </summary>
	private void OnTriggerStay(Collider col) {
	
		if(col.gameObject.tag == tagLookingFor) {
			turretsShoot();
		}
	}
	private void OnTriggerExit(Collider col) {
	
		if(col.gameObject.tag == tagLookingFor) {
			turretsStop();
		}
	}
	
	private void turretsShoot () {
		foreach(GameObject a in turrets) {
			
			if(a.GetComponent<shooter>()) {
				
				a.GetComponent<shooter>().AlwaysShoot = true;
			}
		}
	}
	private void turretsStop () {
		foreach(GameObject a in turrets) {
			
			if(a.GetComponent<shooter>()) {
				
				a.GetComponent<shooter>().AlwaysShoot = false;
			}
		}
	}
}
