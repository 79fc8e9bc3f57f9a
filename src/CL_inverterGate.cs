/*
 * Broadcasts invertPolarity to whatever enters the trigger, then ignores further entries for
 * coolDown seconds.
 */
using UnityEngine;

public class CL_inverterGate : MonoBehaviour {

	public bool canInvert = true;
	public float coolDown = 1.0f;

	void OnTriggerEnter(Collider col){

		if(canInvert)
		{

		// Sending to the parent when there is one reaches the whole object the collider belongs
		// to, siblings included.
		if(col.transform.parent)
		{
					col.transform.parent.BroadcastMessage("invertPolarity",SendMessageOptions.DontRequireReceiver);
		}else
		{
					col.BroadcastMessage("invertPolarity",SendMessageOptions.DontRequireReceiver);
		}

		canInvert = false;
		// The cooldown restores canInvert through Invoke; a coolDown of 0 re-arms it on the next
		// Invoke check.
		Invoke("enableMe",coolDown);
		}

	}

	void enableMe(){
		canInvert = true;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
