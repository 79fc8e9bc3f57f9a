using UnityEngine;

public class climbTrigger : MonoBehaviour {
	

	void OnTriggerEnter (Collider col) {

		// The target is shifted 1 unit along -x and 1 unit up over 10 seconds, whatever entered
		// the trigger.
		Vector3 dest = new Vector3(col.transform.position.x - 1, col.transform.position.y + 1, col.transform.position.z);
		iTween.MoveTo(col.gameObject, dest, 10);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
