/*
 * Moves the object between its origin and target with iTween at constant speeds, moveSpeed going
 * out and reverseSpeed coming back, while tracking isMoving and optionally playing pooled move and
 * stop sounds. Start records the origin unless declareOrigin is set, and can begin a move at once,
 * after delayAmount, or through autoStart. Forward completion goes to eventEnded, which can
 * message triggerTarget, restart from origin when looping, or head back when pingPong is set.
 * reverseEventEnded mirrors this, so pingPong keeps running, and isPinged lets startAnim resume
 * the right leg.
 */
using UnityEngine;
using System.Collections;

public class animateToTarget : MonoBehaviour {
public GameObject target;
public GameObject origin;
public float moveSpeed = 1;
public float reverseSpeed = 1;
	private float origMoveSpeed = 1;
public bool debugAnimateOnStart;
	
	
	public bool triggerAnimate;
	public bool triggerAnimateIfReverse;
	public float delayOnTrigger;
	
	public GameObject triggerTarget;
	public string messageToSendTargetOfTrigger = "startAnim";
	public bool declareOrigin;
	public bool looping;
	
	public bool delay;
	public float delayAmount;
	
	public bool startClosed;
	
	public bool isMoving;
	private float rangeDistance = 0.1f;
	
	public bool zeroMargin;
	public bool pingPong;
	public bool reverseByDefault = true;
	
	public bool autoStart;
	
	public bool isNowMoving;
	
	public Vector3 tempTarget;

    public bool playSoundOnThisElement;

    public bool isPinged;
	
	private Hashtable ht = new Hashtable();
	
	private Hashtable htloop = new Hashtable();
	
	private Hashtable htReverse = new Hashtable();

    private PoolableReference<AudioObject> soundFX1;
    private float volumeToPlayMove = 0.5f;
    private float volumeToPlayStop = 0.5f;

    public string sfxWhileMoving;
    public string sfxStopped;

    /// <summary>
    /// Stops the previous sound if the pooled reference still yields one, then starts a new move
    /// sound. This keeps the reference to at most one move sound at a time.
    /// </summary>
    public void playMovingSound()
    {
        AudioObject a = this.soundFX1.Get();
        if (a != null)
        {
            a.Stop();
        }

        this.soundFX1 = new PoolableReference<AudioObject>(AudioController.Play("LargePlatformMove", this.transform, this.volumeToPlayMove, 0, 0));
    }
    public void playStopped()
    {
        AudioObject a = this.soundFX1.Get();
        if (a != null)
        {
            a.Stop();
        }
		AudioController.Play("LargePlatformStop",this.transform,this.volumeToPlayStop,0,0);
    }
	
	// Use this for initialization
	public void Start () {
	

        // Start fills soundFX1 with a play call on an empty name so that the first Get in
        // playMovingSound or playStopped has a reference to query.
        this.soundFX1 = new PoolableReference<AudioObject>(AudioController.Play(string.Empty, this.transform, this.volumeToPlayMove, 0, 0));

		this.rangeDistance = 0.1f;
		this.tempTarget = this.target.transform.position;
		
		if (this.zeroMargin){
			this.rangeDistance = 0;
		}
		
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
			// Here moveSpeed is an iTween speed in units per second, so 0.01 makes a move started
			// in the first second crawl. unClose only changes the field, not a tween already
			// running.
			this.moveSpeed = 0.01f;
			Invoke("unClose",1.0f);
		}
		
		if ( !this.declareOrigin ){
			this.origin = new GameObject("origin");
			this.origin.transform.position = this.transform.position;
			this.origin.transform.rotation = this.transform.rotation;
			
			// The origin keeps its world position but takes the same parent. Because
			// animateReverse reads its position when called, the return point follows a moving
			// parent.
			if (this.transform.parent){
				this.origin.transform.parent = this.transform.parent;
			}
		}
		
        this.createHashTables();

        if (this.autoStart)
            this.animateToTheTarget();


    }
	
	public void unClose(){
		this.moveSpeed = this.origMoveSpeed;
	}
	
	/// <summary>
	/// Hashtable.Add throws on a key that is already there, so calling this a second time raises an
	/// ArgumentException.
	/// </summary>
	public void createHashTables(){
	
	ht.Add("position", target.transform.position);
			ht.Add("speed", this.moveSpeed);
			ht.Add("easetype", iTween.EaseType.linear);
                ht.Add("onComplete", "eventEnded" );
                ht.Add("onCompleteTarget", this.gameObject);
				
				htReverse.Add("position", this.origin.transform.position);
			htReverse.Add("speed", this.reverseSpeed);
			htReverse.Add("easetype", iTween.EaseType.linear);
			htReverse.Add("onComplete", "reverseEventEnded" );
                htReverse.Add("onCompleteTarget", this.gameObject);
				
				htloop.Add("position", target.transform.position);
			htloop.Add("speed", moveSpeed);
			htloop.Add("easetype", iTween.EaseType.linear);
			htloop.Add("looptype",iTween.LoopType.pingPong);
	
	}
	
	public void animateToTheTarget(){
		this.isMoving = true;

        // Both branches start the same forward move. The ping-pong return leg comes from
        // eventEnded.
        if (this.pingPong)
        {
            // The tween is driven by speed rather than time, so a 5-unit distance at moveSpeed 1
            // takes 5 seconds.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", target.transform.position, "speed", this.moveSpeed, "easetype", iTween.EaseType.linear , "onComplete", "eventEnded", "onCompleteTarget", this.gameObject));

            if (this.playSoundOnThisElement){
				this.playMovingSound();
			}

        }
        else
        {
            iTween.MoveTo(this.gameObject, iTween.Hash("position", target.transform.position, "speed", this.moveSpeed, "easetype", iTween.EaseType.linear, "onComplete", "eventEnded", "onCompleteTarget", this.gameObject));

            if (this.playSoundOnThisElement){
					this.playMovingSound();
			}
        }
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
			this.isMoving = false;
			if (this.playSoundOnThisElement){
				this.playStopped();
			}
			

            if (this.triggerAnimate)
            {
                Invoke("startTargetAnim", this.delayOnTrigger);
            }
			
			if (looping){
				
		if (this.GetComponent<TrailRenderer>())
        {
            this.GetComponent<TrailRenderer>().enabled = false;
        }
				
        this.transform.position = this.origin.transform.position;
        this.transform.rotation = this.origin.transform.rotation;
        this.animateToTheTarget();
			}
			
			// With pingPong each forward arrival starts the return leg, and isPinged records that
			// the return leg is running.
			if (this.pingPong){
                this.animateReverse();
                this.isPinged = true;
			}
        }

        public void reverseEventEnded(){
			this.isMoving = false;
			
			if (playSoundOnThisElement){
				this.playStopped();
			}
			
			if (triggerAnimateIfReverse){
			Invoke("startTargetAnim",this.delayOnTrigger);
			}

            if (this.pingPong)
            {
                this.animateToTheTarget();
                this.isPinged = false;
            }
        }
        /// <summary>
        /// With pingPong, startAnim resumes whichever leg was last started: forward when isPinged
        /// is false, back to origin when it is true.
        /// </summary>
        public void startAnim() {
            if (this.pingPong)
            {
                if (!this.isPinged)
                {
                    this.animateToTheTarget();
                }
                else
                {
                    this.animateReverse();
                }
            }
            else
            {
                this.animateToTheTarget();
            }
        }

        /// <summary>
        /// When reverseByDefault is false, a reverse request becomes a stop and the object stays
        /// where it is.
        /// </summary>
        public void startReverseAnim() {
            if (this.reverseByDefault)
            {
                this.animateReverse();
            }
            else
            {
                //stop
                iTween.Stop(this.gameObject);
                this.isMoving = false;
            }
        }
		public void stopAnim(){
			iTween.Stop(this.gameObject);
			this.isMoving = false;
		}

        public void animateReverse()
        {
            this.isMoving = true;
            // Returns to the origin at reverseSpeed. Completion calls reverseEventEnded on this
            // object.
            iTween.MoveTo(this.gameObject, iTween.Hash("position", origin.transform.position, "speed", this.reverseSpeed, "easetype", iTween.EaseType.linear, "onComplete", "reverseEventEnded", "onCompleteTarget", this.gameObject));
            
            if (playSoundOnThisElement){
				this.playMovingSound();
			}
        }

    public void FixedUpdate()
    {
    }
}
