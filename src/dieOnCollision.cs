/*
 * On any collision this destroys itself. Before that it tells source hitNowWait when the other
 * object is tagged Player or pickUp, and broadcasts messageToSend to the other object if that
 * option is set.
 */
using UnityEngine;

public class dieOnCollision : MonoBehaviour {

	public string messageToSend="die";
	public bool sendMessageBeforeDestroy;

	public Transform source;

	void OnCollisionEnter (Collision col) {

		if(col.gameObject.tag=="Player"||col.gameObject.tag=="pickUp"){

			source.SendMessage("hitNowWait");
		}

		if(sendMessageBeforeDestroy){

			col.gameObject.BroadcastMessage(messageToSend, SendMessageOptions.DontRequireReceiver);

		}

		Destroy(gameObject);

		
	
	}

	void Update(){

	}
}
