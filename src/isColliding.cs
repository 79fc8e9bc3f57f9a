/*
 * Sets colliding while a collision starts or persists and clears it when one ends. With
 * tellParentObject set, it mirrors each change onto parentObject's isColliding component.
 */
using UnityEngine;

public class isColliding : MonoBehaviour {
	public bool colliding = false;
	public GameObject parentObject;
	public bool tellParentObject = false;
	isColliding isCollidingParentComponent;

	public void Start(){
		// The parent reference stays null when parentObject lacks the component, so
		// tellParentObject requires that component to be present.
		if(parentObject && parentObject.GetComponent<isColliding>()){
			isCollidingParentComponent = parentObject.GetComponent<isColliding>();
		}
	}
	
	void OnCollisionEnter(Collision col){
		colliding = true;
		if(tellParentObject){
			isCollidingParentComponent.colliding = true;
		}
	}
	
	void OnCollisionStay(Collision col){
		colliding = true;
		if(tellParentObject){
			isCollidingParentComponent.colliding = true;
		}
	}
	
	void OnCollisionExit(){
		colliding = false;
		if(tellParentObject){
			isCollidingParentComponent.colliding = false;
		}
	}
	
	void OnCollisionExitStay(){
		colliding = false;
		if(tellParentObject){
			isCollidingParentComponent.colliding = false;
		}
	}
}
