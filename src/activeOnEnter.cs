/*
 * When a collider with tag tagLookingFor enters, sends messageToSend to the target and then
 * activates the sibling active component, at once or after delayAmount seconds.
 */
using UnityEngine;

public class activeOnEnter : MonoBehaviour {

	public bool isDelay;
	public string tagLookingFor = "None";
	public Transform targetToSendMessage;
	public string messageToSend;
	public float delayAmount = 3.0f;

	void OnTriggerEnter(Collider col){

				// The tag is checked on every entry, so the message and activation repeat for each
				// matching enter.
				if(col.tag == tagLookingFor)
						hasTriggered();
	}

	void hasTriggered(){
		if(targetToSendMessage)
		{
			// The message goes out immediately even when activation is delayed.
			targetToSendMessage.SendMessage(messageToSend,SendMessageOptions.DontRequireReceiver);
		}


		if(isDelay)
				Invoke("setToActive",delayAmount);
		else
				setToActive();

	}

	void setToActive(){
	GetComponent<active>().Activate();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
