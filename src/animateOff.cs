/*
 * Moves the object each frame with MoveTowards toward a current target: point, point2, any given
 * object, or a recorded origin. The animate methods choose the target and speed and set the
 * animate flag, either at once or after a delay, and Update then steps the object until it is
 * within rangeDistance. With pingPong each arrival at point or origin starts the opposite leg,
 * optionally mirroring the x scale and sending messageToSend to pingPongMessageObject.
 */
using UnityEngine;

public class animateOff : MonoBehaviour {
public GameObject point;

    public float rangeDistance = 0.001f;

    public bool animate;

    private GameObject origin;

    private GameObject currentTarget;
    public GameObject point2;
    public float moveSpeed = 15;
	
	private float currentMoveSpeed;
	
	public bool delayAnimateToTarget;
	public float delayTime = 0.5f;
	
	public bool reversedelayAnimateToTarget;
	public float reversedelayTime = 0.5f;
	public float reverseMoveSpeed = 15;

	public bool pingPong;
	public bool autostart;

    public string messageToSend = string.Empty;
    public bool sendMessageOnPingPong;
	public GameObject pingPongMessageObject;

	private float minEndDistance = 0.1f;
	
	public bool setForceOrigin;
	public GameObject forceOrigin;
    public bool scaleFlipOnPingPong;
    private GameObject target;
	// Use this for initialization
	void Start () {

        init();
        this.currentTarget = this.point;
	
	}

    public void sendPingPongMessage()
    {
        this.pingPongMessageObject.SendMessage(this.messageToSend, SendMessageOptions.DontRequireReceiver);
    }

    public void init()
    {
        // A new empty object records the start position as the reverse target. With
        // setForceOrigin, forceOrigin replaces it as the target, but the created object stays in
        // the scene.
        this.origin = new GameObject("origin");
        this.origin.transform.position = this.transform.position;

        this.target = this.point;
        
        if (this.setForceOrigin)
            this.origin = this.forceOrigin;

        if (this.autostart)
            this.animateToTheTarget();
    }



    public void animateToTheTarget()
    {
        this.currentTarget = this.point;
        
        this.currentMoveSpeed = this.moveSpeed;
		if (delayAnimateToTarget)
		{
			// currentTarget and speed change at once, so an object already animating heads for
			// point straight away. The delay only matters when it is at rest.
			Invoke("setAnimate",delayTime);
		}
		else
		{
        	this.setAnimate();
		}
    }

    public void animateToSecondTarget()
    {
        this.currentTarget = this.point2;

        this.currentMoveSpeed = this.moveSpeed;
        if (delayAnimateToTarget)
        {
            Invoke("setAnimate", delayTime);
        }
        else
        {
            this.setAnimate();
        }
    }
	
	
	public void setAnimate(){
		
		this.animate = true;
	}

    public void animateToNewTarget(GameObject a){
		
      this.currentTarget = a;
      this.currentMoveSpeed = moveSpeed;
        
		this.animate = true;
    }
	
	public void resetPosition(){
		this.transform.position = this.origin.transform.position;
	}

    public void animateReverse()
    {
        // The reverse leg uses reverseMoveSpeed and its own optional delay, reversedelayTime.
        this.currentMoveSpeed = this.reverseMoveSpeed;
        this.currentTarget = this.origin;
		
		if (reversedelayAnimateToTarget)
		{
			Invoke("setAnimate",reversedelayTime);
		}
		else
		{
        	this.setAnimate();
		}
    }

    public void moveToPosition()
    {
        // Example: with moveSpeed 15 at 60 frames per second each frame moves up to 0.25 units,
        // and arrival counts once the distance is 0.001 or less.
        if (Vector3.Distance(this.transform.position, this.currentTarget.transform.position) > this.rangeDistance)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, this.currentTarget.transform.position, this.currentMoveSpeed * Time.deltaTime);
        }
        else
        {
            this.animate = false;
			
			if (pingPong){
                if (this.scaleFlipOnPingPong)
                    this.transform.localScale = new Vector3(-this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);

                if (sendMessageOnPingPong)
                    this.sendPingPongMessage();

				// Only point and origin carry the loop on. Arriving at point2 or at a target given
				// to animateToNewTarget ends the ping-pong.
				if (this.currentTarget == this.point){
					this.animateReverse();	
				}
				else if ( this.currentTarget == this.origin) {
					this.animateToTheTarget();
				}
			}
        }
    }



    // Update is called once per frame
    public void Update()
    {
        if (this.animate)
        {
            this.moveToPosition();
        }

    }
}
