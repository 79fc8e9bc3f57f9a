/*
 * Tweens the object to a chosen target with iTween using an ease-out curve, and can also rotate it
 * to match. animateToNewTarget swaps the target first, which is how animateCamButton moves the
 * camera. Start records the origin unless declareOrigin supplies one, can start a move at once or
 * after delayAmount, and with startClosed uses a tiny duration for the first second. On completion
 * it can notify triggerTarget after delayOnTrigger, and with looping it jumps to origin and plays
 * again.
 */
using UnityEngine;
using System.Collections;

public class animateToMultipleTargets : MonoBehaviour {
public GameObject target;
public GameObject origin;
public float moveSpeed = 1;
	private float origMoveSpeed = 1;
public bool debugAnimateOnStart;
	
	
	public bool triggerAnimate;
	public bool triggerAnimateIfReverse;
	public float delayOnTrigger;
	
	public GameObject triggerTarget;
	public string messageToSendTargetOfTrigger = "startAnim";
	public bool declareOrigin;
	public bool looping;
	public bool rotateToTarget;
	
	public bool delay;
	public float delayAmount;
	public bool c;
	
	public bool startClosed;
	
	// Use this for initialization
	public void Start () {
		
	this.origMoveSpeed = this.moveSpeed;
		
	if (this.debugAnimateOnStart){
			if (this.delay){
				Invoke("animateToTheTarget",this.delayAmount);
			}
			else{
				this.animateToTheTarget();
			}
		}
	
		if (this.startClosed){
			// moveSpeed is a duration here, so 0.01 makes any tween started in the first second
			// finish almost at once. unClose restores the saved value.
			this.moveSpeed = 0.01f;
			Invoke("unClose",1.0f);
		}
		
		if ( !this.declareOrigin ){
			this.origin = new GameObject("origin");
			this.origin.transform.position = this.transform.position;
			this.origin.transform.rotation = this.transform.rotation;
		}
	}
	
	public void unClose(){
		this.moveSpeed = this.origMoveSpeed;
	}
	
	public void animateToTheTarget(){

        if (this.GetComponent<TrailRenderer>())
        {
            this.GetComponent<TrailRenderer>().enabled = true;
        }

			Hashtable ht = new Hashtable();
			ht.Add("position", target.transform.position);
			// The move takes moveSpeed seconds whatever the distance, so farther targets are
			// reached faster.
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "easeOutSine");
                ht.Add("onComplete", "eventEnded" );
			iTween.MoveTo(this.gameObject, ht);
			
			if (this.rotateToTarget){
			Hashtable htb = new Hashtable();
			// Passing the target's transform gives the tween its end rotation, so the object ends
			// up facing the same way as the target.
			htb.Add("rotation", this.target.transform);
			htb.Add("time", moveSpeed);
			htb.Add("easetype", "easeOutSine");
			iTween.RotateTo(this.gameObject, htb);
			}
	}
	
	/// <summary>
	/// The new target is read when the tween starts. With delay set, the move begins delayAmount
	/// seconds later.
	/// </summary>
	public void animateToNewTarget(GameObject a){
		this.target = a;
		this.startTheAnim();
	}
	
	public void startTheAnim(){
			if (this.delay){
				Invoke("animateToTheTarget",this.delayAmount);
			}
			else{
				this.animateToTheTarget();
			}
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
				
				
		if (this.GetComponent<TrailRenderer>())
        {
            this.GetComponent<TrailRenderer>().enabled = false;
        }
				
        // Looping jumps straight back to the recorded origin before replaying the forward tween.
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
	
		/// <summary>
		/// Stops every iTween tween on this object, so a rotation started with the move stops too.
		/// </summary>
		public void stopAnim(){
			iTween.Stop(this.gameObject);
		}

	/// <summary>
	/// The reverse move is linear and only changes position. Any rotation from rotateToTarget is
	/// left in place.
	/// </summary>
	public void animateReverse(){
			Hashtable ht = new Hashtable();
			ht.Add("position", origin.transform.position);
			ht.Add("time", moveSpeed);
			ht.Add("easetype", "linear");
			if (triggerAnimateIfReverse){
			ht.Add("onComplete", "reverseEventEnded" );
			}
			iTween.MoveTo(this.gameObject, ht);
	}
}
