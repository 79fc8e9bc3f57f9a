/*
 * Cuts the rigidbody's velocity to a quarter on every collision, so 8 becomes 2.
 */
using UnityEngine;

public class canBeDampened : MonoBehaviour {
	
	public bool hasBeenDampened = false;
	
	public void OnCollisionEnter()
	{
		dampen();
	}
	
	public void dampen()
	{
		gameObject.rigidbody.velocity = gameObject.rigidbody.velocity * .25f;
	}
}
