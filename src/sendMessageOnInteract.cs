/*
 * On Trigger, sends messageToSend to target if one is set. A target without that method is
 * skipped.
 */
using UnityEngine;

public class sendMessageOnInteract : canInteract{
	public Transform target;
	public string messageToSend = "testMessage";
	public override void Trigger () {
		//send it
		
		if(target) {
			
			target.SendMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
		}
	}
}
