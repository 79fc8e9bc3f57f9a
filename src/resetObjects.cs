/*
 * Sends resetTransform to every object entering this trigger, and skips objects without that
 * method.
 */
using UnityEngine;

public class resetObjects : MonoBehaviour {

	public void OnTriggerEnter (Collider col) {
		
		col.gameObject.SendMessage("resetTransform", SendMessageOptions.DontRequireReceiver);
	}
}
