/*
 * Carries a rigidbody toward a target while held. pickedUpToTarget unparents it, halves its mass
 * and turns off gravity. Update then moves it each frame with iTween.MoveUpdate and zeroes its
 * velocities. drop restores mass and gravity.
 */
using UnityEngine;

public class pickUpObject : MonoBehaviour {
	
	private float pickedMass;
	public float moveSpeed = 1f;
	private GameObject currentTarget;
	private bool isPicked;
	private float originalMass;
	
	public void OnCollisionEnter(Collision col){
		// An unheld object that lands on a platform-tagged object becomes its child and rides with
		// it.
		if(col.gameObject.tag == "platform"){
			if(isPicked == false){
				transform.parent = col.transform;
			}
		}
	}
	
	private void Start(){
		originalMass = rigidbody.mass;
		pickedMass = originalMass/2f;
	}
	
	public void pickedUpToTarget(GameObject target){
		transform.parent = null;
		isPicked = true;
		rigidbody.mass = pickedMass;
		currentTarget = target;
		rigidbody.useGravity = false;
	}
	
	public void drop(){
		isPicked = false;
		transform.parent = null;
		rigidbody.mass = originalMass;
		rigidbody.useGravity = true;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	public void Update(){
		if(isPicked == true){
			iTween.MoveUpdate(gameObject, currentTarget.transform.position, moveSpeed);
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
