/*
 * A carried object that locks onto a colour pad. When it enters a padWithLocator trigger whose
 * activeColour matches its own canTransferColour colour, and that pad is not yet activated, it
 * turns off pickup collision and collision with the player, moves to the pad's locator, tells the
 * pad setActivate, drops gravity and spins gently. While it stays and is not held it keeps being
 * pulled to the locator. Leaving that pad, or die, undoes all of this and restores gravity and the
 * saved angular drag.
 */
using UnityEngine;
using System.Collections;

public class animateMeToPosOnTag : MonoBehaviour
{
	
	public float angularDrag = 0;
	
	public GameObject player;
	
	public bool snapTo;
    public bool isActive;
    public bool canActivate = true;

	private GameObject tempObj;

    public GameObject objectActivating;

    public float animSpeed = 1.0f;

    public float moveSpeed = 10;

	
	public void Start(){
		
		// The player lookup is delayed by a tenth of a second, so until then player is null and
		// the IgnoreCollision calls are skipped.
		Invoke("searchForPlayer",0.1f);
		// The inspector angular drag is saved here so ExitCollider can restore it after the 0.01
		// used while on a pad.
		this.angularDrag = this.gameObject.GetComponent<Rigidbody>().angularDrag;
	}
	
	public void searchForPlayer(){
		this.player = GameObject.FindGameObjectWithTag("Player");
	}

    public void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.GetComponent<padWithLocator>())
		{
			if (this.canActivate && this.gameObject.GetComponent<canTransferColour>().colourToTransfer == col.gameObject.GetComponent<padWithLocator>().activeColour && !col.gameObject.GetComponent<padWithLocator>().activated)
			{
				this.gameObject.GetComponent<pUp>().collisionEnable = false;
				if (this.player)
				{
					Physics.IgnoreCollision(collider,player.collider);
				}
				this.objectActivating = col.gameObject;
				
				// A moving pad gets only one MoveTowards step here, and OnTriggerStay keeps
				// pulling the object along. A fixed pad gets a single iTween move lasting
				// animSpeed seconds.
				if (col.gameObject.GetComponent<padWithLocator>().movingPad){
                    if (this.GetComponent<pUp>() && !this.GetComponent<pUp>().isUp)
                    {
                        this.transform.position = Vector3.MoveTowards(this.transform.position, col.gameObject.GetComponent<padWithLocator>().locator.transform.position, moveSpeed * Time.deltaTime);
                    }
				}
				else{
					iTween.MoveTo( this.gameObject, col.gameObject.GetComponent<padWithLocator>().locator.transform.position, animSpeed );
				}
				col.gameObject.GetComponent<padWithLocator>().setActivate(this.gameObject);
				this.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
				this.gameObject.GetComponent<Rigidbody>().useGravity = false;
                this.gameObject.GetComponent<Rigidbody>().angularDrag = 0.01f;
				this.addFloatyForces();
				this.isActive = true;
				// If snapTo is already set, one extra MoveTowards step is taken. Otherwise the
				// coroutine sets snapTo at once, and ExitCollider clears it again.
				if (snapTo){
					this.transform.position = Vector3.MoveTowards(this.transform.position, col.gameObject.GetComponent<padWithLocator>().locator.transform.position, moveSpeed * Time.deltaTime);
				}
				else if (!snapTo){
					StartCoroutine("snapToOn");
				}
			}
		}
    }
	
 public void OnTriggerStay(Collider col)
    {
		if (this.isActive && this.canActivate)
		{
        if (this.GetComponent<pUp>() && !this.GetComponent<pUp>().isUp && col.gameObject.GetComponent<padWithLocator>())
        {
            this.gameObject.GetComponent<pUp>().collisionEnable = false;
            // Each physics step moves at most moveSpeed * Time.deltaTime, for example 10 * 0.02 =
            // 0.2 units at a 0.02 s step, and only while the object is not held.
            this.transform.position = Vector3.MoveTowards(this.transform.position, col.gameObject.GetComponent<padWithLocator>().locator.transform.position, moveSpeed * Time.deltaTime);
			this.addFloatyForces();
        }
		}
    }
	
	private IEnumerator snapToOn(){
		this.snapTo = true;
		yield return null;
	}
	
	/// <summary>
	/// Clears velocity, then adds torque of 50 about both local up and local right. With angular
	/// drag lowered to 0.01 the object keeps turning while it hovers.
	/// </summary>
	public void addFloatyForces(){
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddTorque(this.gameObject.transform.up * 50);
		rigidbody.AddTorque(this.gameObject.transform.right * 50);
	}
	
   public void OnTriggerExit(Collider col)
    {
		// Only leaving the pad that was activated counts. Exits from any other trigger are
		// ignored.
		if (col.gameObject == this.objectActivating)
		{
			if (this.isActive)
			{
				this.ExitCollider();
			}
		}
    }

    public void ExitCollider()
    {
		if (this.objectActivating)
		{
			if ( this.objectActivating.GetComponent<padWithLocator>())
			{
				this.objectActivating.GetComponent<padWithLocator>().setDeactivate();
			}
			// tempObj is not set anywhere in this class, so this sets objectActivating to null.
			this.objectActivating = this.tempObj;
			this.isActive = false;
			this.gameObject.GetComponent<Rigidbody>().useGravity = true;
			this.gameObject.GetComponent<Rigidbody>().angularDrag = this.angularDrag;
			this.snapTo = false;
			// Restores the pickup collision and player collision that were turned off on entry.
			this.gameObject.GetComponent<pUp>().collisionEnable = true;
			this.canActivate = true;
		
			if (player)
			{
				Physics.IgnoreCollision(collider,player.collider,false);
			}
		}
    }
	
	/// <summary>
	/// Clearing isActive first has no effect on ExitCollider, which checks only objectActivating.
	/// </summary>
	public void die(){
		this.isActive = false;
		this.ExitCollider();
	}

    public void allowActivate(){
        this.canActivate = true;
    }

    /// <summary>
    /// Stops tweens on this object and on the pad. canActivate is true again by the time the method
    /// returns.
    /// </summary>
    public void stopAnim()
    {
        this.canActivate = false;
        iTween.Stop(this.gameObject);
		if (this.objectActivating)
		{
			iTween.Stop(this.objectActivating);
		}
        this.canActivate = true;
    }
}
