/*
 * Destroys its object secondsToDie seconds after Start, one second by default.
 */
using UnityEngine;

public class dieAfterSeconds : MonoBehaviour {

	public float secondsToDie=1f;

	// Use this for initialization
	void Start () {
		Invoke("die",secondsToDie);
	}

	void die(){
		Destroy(gameObject);
	}
}
