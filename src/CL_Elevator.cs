/*
 * Pushes the player along this object's forward axis while the player is inside its trigger. The
 * trigger callbacks keep a flag, and Update applies the push on every frame while the flag is set.
 */
using UnityEngine;

public class CL_Elevator : MonoBehaviour {

	public bool playerInside;
	public CharacterMotor playerMotor;
	public CharacterController playerController;
	public float pushSpeed = 100;
	
	public void Start()
	{
		// Both lookups expect an object tagged Player that holds both a CharacterMotor and a
		// CharacterController.
		playerMotor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterMotor>();
		playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterController>();
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			playerInside = true;	
		}
	}
	
	public void OnTriggerStay(Collider col)
	{
		if (col.tag == "Player")
		{
			playerInside = true;	
		}	
	}
	public void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
		{
			playerInside = false;	
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (playerInside)
		{
			Vector3 push = -transform.forward * pushSpeed;	
			Vector3 velocity = playerController.velocity;
			// Subtracting push adds forward times pushSpeed: with pushSpeed 100 and forward
			// pointing up, a y velocity of 2 becomes 102.
			playerMotor.SetVelocity(new Vector3(velocity.x - push.x, velocity.y - push.y, velocity.z - push.z));
		}
	}
}
