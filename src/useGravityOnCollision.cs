using UnityEngine;

/// <summary>
/// Turns gravity on after the first collision and leaves it on.
/// </summary>
public class useGravityOnCollision : MonoBehaviour {

	void OnCollisionEnter() {
        rigidbody.useGravity = true;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
