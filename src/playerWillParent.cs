/*
 * While a Player-tagged object touches this collider, it is parented to parentTo and so moves
 * along with it. Ending the contact unparents it to the scene root.
 */
using UnityEngine;

public class playerWillParent : MonoBehaviour {
	public GameObject parentTo;
	public void OnCollisionEnter (Collision col) {
		
		if(col.gameObject.tag == "Player") {
			col.gameObject.transform.parent  = parentTo.transform;
		}
	}
	public void OnCollisionStay (Collision col) {
		if(col.gameObject.tag == "Player") {
			col.gameObject.transform.parent  = parentTo.transform;
		}
	}
	public void OnCollisionExit (Collision col) {
		
		if(col.gameObject.tag == "Player") {
			col.gameObject.transform.parent  = null;
		}
	}
}
