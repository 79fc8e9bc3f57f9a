using UnityEngine;

public class randomImpulse : MonoBehaviour {
	public float amount = 10;
	// Use this for initialization
	void Start () {
		// Pushes once at start up and to the side; with amount 10 the force is (20, 40, 0).
		rigidbody.AddForce(new Vector3(2f, 4f, 0f) * amount);
	}
}
