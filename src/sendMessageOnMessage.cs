/*
 * Relays die() to the first object tagged tagLookingFor by broadcasting messageToSendToTarget to
 * it and its children. After each relay, allowFire blocks further relays for one second.
 */
using UnityEngine;

public class sendMessageOnMessage : MonoBehaviour {

	public Transform target;
	public bool fireOnce;
	public bool hasFired;
	public string messageToSendToTarget = "";
	public string tagLookingFor = "";
	
	// Use this for initialization
	void Start ()
	{
		if (GameObject.FindGameObjectWithTag(tagLookingFor))
		{
			target = GameObject.FindGameObjectWithTag(tagLookingFor).transform;
		}
	}
	
	public void die()
	{
		// If no target was found at Start, die() does nothing.
		if (!hasFired && target)
		{
			hasFired = true;
			target.transform.BroadcastMessage(messageToSendToTarget);
			Invoke("allowFire", 1);
		}
	}
	
	void allowFire()
	{
		hasFired = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
