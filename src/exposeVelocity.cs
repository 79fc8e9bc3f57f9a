/*
 * While isOn is set, copies the Rigidbody's velocity into a public field each frame.
 */
using UnityEngine;

public class exposeVelocity : MonoBehaviour {

	public bool logVelocity;
	public Vector3 velocity;
	public bool isOn;

	void Update(){

		if(isOn){

		velocity=GetComponent<Rigidbody>().velocity;

		}

	}

}
