/*
 * Moves an object to target with a linear iTween move and can move it back to a recorded origin.
 * iTween calls eventEnded or reverseEventEnded when a move finishes. These can message
 * triggerTarget after delayOnTrigger, and eventEnded can snap back to origin and restart to loop.
 * Here moveSpeed is the length of a move in seconds, not a speed.
 */
using UnityEngine;
using System.Collections;

public class animateToTargetTween : MonoBehaviour {
	
	public GameObject target;		
	public float moveSpeed = 1;
	public bool debugAnimateOnStart = false;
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
	
	public GameObject origin;
	
	
	// Use this for initialization
	public void Start () {
		
		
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
			// A move launched during the first second lasts only 0.01 seconds, until unClose
			// restores the set duration.
			moveSpeed = .01f;
			Invoke("unClose", 1);
		}
		
		if(!declareOrigin)
		{
			// origin is both the loop restart point and the reverse destination, so it must exist
			// before either is used.
			origin = new GameObject("origin");
			origin.transform.position = transform.position;
			origin.transform.rotation = transform.rotation;
		}
		
	}	
	
	public void unClose()
	{
		moveSpeed = origMoveSpeed;
	}	
	
	
	public void animateToTheTarget()
 	{    						 
		
		Hashtable ht = new Hashtable();
        	
        ht.Add("position", target.transform.position);
        ht.Add("time", moveSpeed);
        ht.Add("easetype", "linear");
		// iTween sends this method name to the object when the move completes, which drives the
		// trigger and loop logic.
		ht.Add("onComplete", "eventEnded");
     	
		iTween.MoveTo(gameObject, ht);		 
		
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
			if(GetComponent<TrailRenderer>())
			{
				GetComponent<TrailRenderer>().enabled = false;
			}
			
			// Snaps to origin's pose before restarting, so each lap starts from the same place.
			transform.position = origin.transform.position;
			transform.rotation = origin.transform.rotation;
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
		iTween.Stop(gameObject);
	}
	
	public void animateReverse()
 	{    						 
		// Skipped entirely on objects set to animate on start.
		if(!debugAnimateOnStart){
			
			Hashtable ht = new Hashtable();
        	
        	ht.Add("position", origin.transform.position);
        	ht.Add("time", moveSpeed);
        	ht.Add("easetype", "linear");
			ht.Add("onComplete", "reverseEventEnded");
     		
			iTween.MoveTo(gameObject, ht);
			
			
		}
	}
	
}
