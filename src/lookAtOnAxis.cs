/*
 * Turns the object about its vertical axis toward the object tagged tagLookingFor while the
 * trigger box reports isActive, and otherwise back to its parent's rotation. overrideLookAt swaps
 * in another target and keeps turning toward it, regardless of range or alive, until
 * releaseOverride.
 */
using UnityEngine;

public class lookAtOnAxis : MonoBehaviour {
	public GameObject target;
	public bool overrideLook = false;
	public string tagLookingFor;
	public bool withinRange = false;
	public GameObject triggerBoxObject;
	activeOnTagEnterTrigger triggerBoxScript;
	public float rotateSpeed = 10f;
	public bool alive = true;
	Quaternion startingRotation;
	
	// Use this for initialization
	void Start () {
		startingRotation = transform.rotation;
		if(triggerBoxObject){
			triggerBoxScript = triggerBoxObject.GetComponent<activeOnTagEnterTrigger>();
		}
		
		target = GameObject.FindGameObjectWithTag(tagLookingFor);
	}
	
	void iAmDead(){
		alive = false;
	}
	
	public void overrideLookAt(GameObject theObject){
		overrideLook = true;
		target = theObject;
	}
	
	public void releaseOverride(){
		overrideLook = false;
		// Goes back to the tagged target, which it faces again while it is in range.
		target = GameObject.FindGameObjectWithTag(tagLookingFor);
	}
	
	void Update () {
		if(alive && !overrideLook){
			checkTriggerBox();
			if(target && withinRange){
				turnToTarget();
			}else{
				turnToOrigin();
			}
		}
		if(overrideLook){
			turnToTarget();
		}
	}
	
	void turnToOrigin(){
		float speed = Time.deltaTime * rotateSpeed;
		// Without a parent nothing happens, so an unparented object keeps its current rotation
		// when out of range.
		if(alive && transform.parent){
			
			transform.rotation = Quaternion.Slerp(this.transform.rotation, transform.parent.rotation, speed);

		}
		
	}
	
	void checkTriggerBox(){
		if(triggerBoxObject){
			if(triggerBoxScript.isActive){
				withinRange = true;
			}else{
				withinRange = false;
			}
		}else{
			withinRange = false;
		}
	}
	
	void turnToTarget(){

		Vector3 a = target.transform.position;
		// Setting the target's height to this object's y keeps the rotation horizontal, so the
		// object turns without tilting.
		a.y = transform.position.y;
		Quaternion rotation = Quaternion.LookRotation(a - transform.position);
		// Slerp by deltaTime times rotateSpeed closes a fraction of the gap each frame, e.g. 0.016
		// × 10 ≈ 0.16 at 60 fps, so turning slows as it nears the target.
		float speed = Time.deltaTime * rotateSpeed;
		transform.rotation = Quaternion.Slerp(this.transform.rotation, rotation, speed);
	}
}
