/*
 * Sends messageToSend to target when a collider with the chosen tag enters this trigger, either
 * only the first time or every time, depending on oneShot.
 */
using UnityEngine;

public class sendMessageOnTriggerEnter : MonoBehaviour {

	public Transform target;
	public bool triggered;

	public string tagLookingFor = "";

	public string messageToSend = "";

	public bool oneShot = true;

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == tagLookingFor){
			if (oneShot == true){
				dealOneShot();
			} else {
				dealMutliple();
			}
			// This is set after the dispatch, so in one-shot mode the first entry still sends and
			// later entries do not.
			triggered = true;
		}
	}

	void dealOneShot(){
		if (triggered == false){
			sendMessageToTarget();
		}
	}

	void dealMutliple(){
		sendMessageToTarget();
	}



	void sendMessageToTarget(){
		target.SendMessage (messageToSend);
	}


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
