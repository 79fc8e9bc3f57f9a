/*
 * Broadcasts one message to targetToBroadcast when objToCheck becomes active and another when it
 * becomes inactive, keeping isOn as the last state sent.
 */
using UnityEngine;

public class customLock : MonoBehaviour {

	public active objToCheck;
	public bool isOn;

	public Transform targetToBroadcast;

	public string messageToBroadcastWhenOn;
	public string messageToBroadcastWhenOff;


	void Start () {


				if(isOn)
				{
						// The initial state is broadcast at Start, so targets are set even before
						// objToCheck changes.
						broadCastOnMessage();
				}else
				{
						broadCastOffMessage();
				}


		}

		void broadCastOnMessage(){
			targetToBroadcast.BroadcastMessage(messageToBroadcastWhenOn,SendMessageOptions.DontRequireReceiver);
			isOn = true;
		}

		void broadCastOffMessage(){
			targetToBroadcast.BroadcastMessage(messageToBroadcastWhenOff,SendMessageOptions.DontRequireReceiver);
			isOn = false;
		}

		void Update () {

				// Sends only on a change: if isOn already matches, neither branch runs.
				if(objToCheck.isActive && !isOn)
				{
						broadCastOnMessage();
				}
	
				if(!objToCheck.isActive && isOn)
				{
						broadCastOffMessage();
				}

		}
}
