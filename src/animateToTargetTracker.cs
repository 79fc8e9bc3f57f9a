/*
 * Moves an object toward target in fixed steps each frame and can move it back to firstTarget,
 * optionally scaling it with iTween along the way. A move starts in animateToTheTarget or
 * animateReverse, which take one step and set movingTo. Update then steps on until the positions
 * match, clears movingTo and calls eventEnded or reverseEventEnded. Those handlers can message
 * triggerTarget after a delay, and eventEnded can snap back to firstTarget to loop.
 */
using UnityEngine;
using System.Collections;

public class animateToTargetTracker : MonoBehaviour {
	
	public GameObject target;	
	public GameObject firstTarget;
	public float moveSpeed = 1;
	public bool debugAnimateOnStart = false;
	public float moveSpeedReverse = 2;
	private float origMoveSpeed = 1;
	public bool triggerAnimate = false;
	public bool triggerAnimateIfReverse = false;
	public string messageToSendTargetOfTrigger = "startAnim";
	public float delayOnTrigger = 0;
	public GameObject triggerTarget;
	public bool looping = false;
	public bool delay = false;
	public float delayAmount = 0;
	
	public bool startClosed = false;
	public bool declareOrigin = false;
	
	public bool scaleOnTarget = false;
	public float scaleMultiplier = 2;
	public float scaleReverse = 2;
	public Vector3 scaleTo;
	public Vector3 originalScale;
	public GameObject origin;
	
	// What the object steps toward each frame until it arrives: target, or firstTarget in reverse.
	private GameObject movingTo;
	
	// Use this for initialization
	public void Start () {
		
		
		originalScale = transform.localScale;
		origMoveSpeed = moveSpeed;
		
		if(debugAnimateOnStart)
		{	
			
			if(delay)
			{
				Invoke("animateToTheTarget", delayAmount);
			}					
			else{
				animateToTheTarget();	
			}							
		}
		
		if(startClosed)
		{
			// For the first second, moves crawl at 0.01 units per second, which is 0.0002 units in
			// a 0.02 s frame, until unClose restores the speed.
			moveSpeed = .01f;
			Invoke("unClose", 1);
		}
		
		if(!declareOrigin)
		{
			origin = new GameObject("origin");
			origin.transform.position = transform.position;
			origin.transform.rotation = transform.rotation;
		}
		
	}	
	
	public void unClose()
	{
		moveSpeed = origMoveSpeed;
	}	
	
	
	/// <summary>
	/// Takes the first moveSpeed * deltaTime step toward target; Update takes the rest, one a frame.
	/// </summary>
	public void animateToTheTarget()
 	{    						 
		transform.position = Vector3.MoveTowards(transform.position, target.transform.position, moveSpeed * Time.deltaTime);
		movingTo = target;
				
		if(scaleOnTarget)
		{
			Hashtable ht = new Hashtable();
        	
        	ht.Add("scale", scaleTo);
        	// Scale duration in seconds is taken from the speed: moveSpeed 1 with scaleMultiplier
        	// 2 gives a 2 second scale.
        	ht.Add("time", moveSpeed * scaleMultiplier);
        	ht.Add("easetype", "easeOutQuad");
     
			iTween.ScaleTo(gameObject, ht);
				
		}	
	}
	
	public void startTheAnim()
	{
		if(delay)
			{
				Invoke("animateToTheTarget", delayAmount);
			}					
			else{
				
				animateToTheTarget();	
			}		
	}
	
	public void startTargetAnim()
	{
		triggerTarget.SendMessage(messageToSendTargetOfTrigger);
	}
	
	public void eventEnded()
	{
		if(triggerAnimate)
		{
			Invoke("startTargetAnim", delayOnTrigger);
		}
		
		if(looping)
		{
			// The trail is switched off before the jump back to firstTarget and is not turned back
			// on here.
			if(GetComponent<TrailRenderer>())
			{
				GetComponent<TrailRenderer>().enabled = false;
			}
			
			transform.position = firstTarget.transform.position;
			transform.rotation = firstTarget.transform.rotation;
			animateToTheTarget();			
		}		
	}
	
	
	public void reverseEventEnded()
	{
		if(triggerAnimateIfReverse)
		{
			Invoke("startTargetAnim", delayOnTrigger);
		}
	}
	
	public void startAnim()
	{
		animateToTheTarget();
	}
	
	
	public void startReverseAnim()
	{
		animateReverse();
	}
	
	public void stopAnim()
	{
		// Halts iTween scaling, and clearing movingTo stops Update's stepping without calling
		// either end handler.
		iTween.Stop(gameObject);
		movingTo = null;
	}
	
	/// <summary>
	/// Steps on toward the target of the running move; on arrival the move ends in eventEnded, or
	/// reverseEventEnded when it was reversing.
	/// </summary>
	public void Update()
	{
		if(!movingTo)
		{
			return;
		}
		
		// Forward moves use moveSpeed and reverse moves use moveSpeedReverse, scaled by frame
		// time: a speed of 2 at 0.02 s gives 0.04 units a frame.
		transform.position = Vector3.MoveTowards(transform.position, movingTo.transform.position, (movingTo == target ? moveSpeed : moveSpeedReverse) * Time.deltaTime);
		
		// MoveTowards lands exactly on the target once the remaining distance fits within one
		// step, so this test is met on the last step.
		if(transform.position == movingTo.transform.position)
		{
			bool forward = movingTo == target;
			// Cleared before the handler runs, so a looping eventEnded can set movingTo again for
			// the next lap.
			movingTo = null;
			
			if(forward)
			{
				eventEnded();
			}
			else
			{
				reverseEventEnded();
			}
		}
	}
	
	
	
	public void animateReverse()
 	{    						 
		// A reverse request is ignored entirely on objects set to animate on start.
		if(!debugAnimateOnStart){
							
			transform.position = Vector3.MoveTowards(transform.position, firstTarget.transform.position, moveSpeedReverse * Time.deltaTime);
			movingTo = firstTarget;
								
			if(scaleOnTarget)
			{
				Hashtable ht = new Hashtable();
        	
        		ht.Add("scale", originalScale);
        		ht.Add("time", scaleReverse);
        		ht.Add("easetype", "easeOutQuad");
     			
				iTween.ScaleTo(gameObject, ht);
			}			
		}
	}
}
