/*
 * Tweens the object with iTween to target's position over moveSpeed seconds on a linear curve, and
 * back to a start point recorded in Start. When the forward tween completes it can send
 * messageToSendTargetOfTrigger to triggerTarget after delayOnTrigger seconds, and with looping it
 * jumps back to the start and runs again. The reverse tween can fire the same message when
 * triggerAnimateIfReverse is set.
 */
using UnityEngine;
using System.Collections;

public class animateOverTime : MonoBehaviour {
public GameObject target;
private GameObject origin;
public float moveSpeed = 1;
public bool debugAnimateOnStart;
	
	
	public bool triggerAnimate;
	public bool triggerAnimateIfReverse;
	public float delayOnTrigger;
	
	public GameObject triggerTarget;
	public string messageToSendTargetOfTrigger = "startAnim";
	
	public bool looping;
	
	// Use this for initialization
	public void Start () {
	
	if (this.debugAnimateOnStart){
	this.animateToTheTarget();
	}
	
	this.origin = new GameObject("origin");
		this.origin.transform.position = this.transform.position;
		this.origin.transform.rotation = this.transform.rotation;
	}
	
	public void animateToTheTarget(){
        if (this.GetComponent<TrailRenderer>())
        {
            this.GetComponent<TrailRenderer>().enabled = true;
        }

			Hashtable ht = new Hashtable();
			ht.Add("position", target.transform.position);
			// moveSpeed is the tween's time in seconds, so a larger value gives a slower move.
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "linear");
                ht.Add("onComplete", "eventEnded" );
			iTween.MoveTo(this.gameObject, ht);
	}
	
	
	public void startTargetAnim(){
        triggerTarget.SendMessage(messageToSendTargetOfTrigger);
	}
        public void eventEnded()
        {
		if (triggerAnimate){
            Invoke("startTargetAnim",this.delayOnTrigger);
			}
			
			if (looping){
				
		// The trail is switched off before the jump back so the jump draws no streak.
		// animateToTheTarget switches it on again.
		if (this.GetComponent<TrailRenderer>())
        {
            this.GetComponent<TrailRenderer>().enabled = false;
        }
				
        this.transform.position = this.origin.transform.position;
        this.transform.rotation = this.origin.transform.rotation;
				this.animateToTheTarget();
			}
        }

        public void reverseEventEnded(){
			if (triggerAnimateIfReverse){
			Invoke("startTargetAnim",this.delayOnTrigger);
			}
        }
        public void startAnim() {
            this.animateToTheTarget();
        }

        public void startReverseAnim() {
            this.animateReverse();
        }
	
	public void animateReverse(){
			Hashtable ht = new Hashtable();
			ht.Add("position", origin.transform.position);
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "linear");
			// Without triggerAnimateIfReverse no completion callback is registered, so
			// reverseEventEnded never runs.
			if (triggerAnimateIfReverse){
			ht.Add("onComplete", "reverseEventEnded" );
			}
			iTween.MoveTo(this.gameObject, ht);
	}
}
