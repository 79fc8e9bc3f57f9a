/*
 * Sends resetPosition to any object entering this trigger whose tag equals tagToReset.
 */
using UnityEngine;

public class resetObjectOnEnter : MonoBehaviour {
	public string tagToReset = "";

	void OnTriggerEnter (Collider col) {
		
		if(col.tag == tagToReset) {
			
			col.gameObject.SendMessage("resetPosition");
		}
	}
}
