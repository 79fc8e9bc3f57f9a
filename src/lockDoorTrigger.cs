using UnityEngine;

//this script is to activate the room controller (lock everything)


public class lockDoorTrigger : MonoBehaviour {
	public GameObject lockObject;

	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			// Needs lockObject to have room01.
			lockObject.GetComponent<room01>().lockEverything();
		}
	}
}
