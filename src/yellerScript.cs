/*
 * trigger() fans out up to five messages, broadcasting each messageN to objectN and its children,
 * in order from one to five.
 */
using UnityEngine;

public class yellerScript : MonoBehaviour {

	public Transform object1;
	public Transform object2;
	public Transform object3;
	public Transform object4;
	public Transform object5;
	
	public string message1;
	public string message2;
	public string message3;
	public string message4;
	public string message5;
	
	public void trigger()
	{
		// Empty slots are skipped, and DontRequireReceiver stops a missing handler from raising an
		// error; each message must match a method name on the receiving objects.
		if (object1)
		{
			object1.BroadcastMessage(message1, SendMessageOptions.DontRequireReceiver);
		}
		if (object2)
		{
			object2.BroadcastMessage(message2, SendMessageOptions.DontRequireReceiver);
		}
		if (object3)
		{
			object3.BroadcastMessage(message3, SendMessageOptions.DontRequireReceiver);
		}
		if (object4)
		{
			object4.BroadcastMessage(message4, SendMessageOptions.DontRequireReceiver);
		}
		if (object5)
		{
			object5.BroadcastMessage(message5, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
