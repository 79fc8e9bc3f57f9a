/*
 * Swings an object back and forth about its local X axis. A coroutine started in Start swaps the
 * target rotation between two angles every stepTime seconds. FixedUpdate eases the rotation toward
 * whichever target is current. canAnimate pauses both without stopping the coroutine.
 */
using UnityEngine;
using System.Collections;

public class basicSwingAnimation : MonoBehaviour
{
	private Vector3 angle1; 
	private Vector3 angle2;    
	private Vector3 currentRotationTargetVector;
	private Vector3 originalRotationVector;
	public float angleToRotateForwardTo = 20;
	public float angleToRotateBackwardTo = 20;
	public float stepTime = 0.4f;   
	public float stepSpeed = 1.5f;
	
	public bool canAnimate = false;
	public bool startReverse = false;

	void Start()
	{		
		// Each target rotates about X only and uses the field values as given, so equal values
		// give no swing.
		angle1 = new Vector3(angleToRotateForwardTo, 0, 0);
		angle2 = new Vector3(angleToRotateBackwardTo, 0, 0);
		
		if(startReverse){
			// Started by name, so StopCoroutine with the same name can end it.
			StartCoroutine("walkAnimReverse");
		}
		else{
			StartCoroutine("walkAnim");
		}
	}
	
	public IEnumerator walkAnim()
	{		
	    while(true) {
			
			if(canAnimate){
		        currentRotationTargetVector = angle1;
		        yield return new WaitForSeconds(stepTime);
		        currentRotationTargetVector = angle2;
		        yield return new WaitForSeconds(stepTime);
			}	
			else{
				// While paused, it checks once a frame, so swinging resumes as soon as canAnimate
				// turns true.
				yield return null;
			}
	    }
	}
	
	public IEnumerator walkAnimReverse()
	{		
	    while(true) {
			
			if(canAnimate){
		        currentRotationTargetVector = angle2;
		        yield return new WaitForSeconds(stepTime);
		        currentRotationTargetVector = angle1;
		        yield return new WaitForSeconds(stepTime);
			}
			else{
				yield return null;
			}
	    }
	}
	
	void FixedUpdate () {			
		// While animating, turns part of the way to the coroutines' current target at stepSpeed.
		if(canAnimate){
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(currentRotationTargetVector), Time.deltaTime * stepSpeed);
		}
	}	
}
