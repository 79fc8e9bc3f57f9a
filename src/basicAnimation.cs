/*
 * Drives a two-leg iTween move. playAnim heads toward target for toTargetTime, then Invoke
 * switches to heading back to origin for ReturnTime, then stops. Update feeds the active leg to
 * iTween.MoveUpdate every frame.
 */
using UnityEngine;

public class basicAnimation : MonoBehaviour {
	
	public Transform origin;
	public Transform target;
	
	public bool returnToTarget;
	public bool returnToOrigin;
	public bool createOwnOrigin;
	
	public bool debug_forceAnimate = false;
	
	public float toTargetTime = .5f;
	public float ReturnTime = .5f;
	
	public void Start () {
		
		if(createOwnOrigin)
		{
			createOrigin();
		}
	}
	
	public void createOrigin()
	{
		origin = new GameObject("origin").transform;
		origin.transform.position = transform.position;
		origin.transform.rotation = transform.rotation;
		// Shares this object's parent, so the origin moves with whatever this object is attached
		// to.
		origin.transform.parent = transform.parent;
	}

	public void playAnim()
	{
		returnToTarget = true;
		Invoke("animateToOrigin", toTargetTime);
	}
	
	public void animateToOrigin()
	{		
		returnToTarget = false;
		returnToOrigin = true;		
		Invoke("stopAnimating", ReturnTime);		
	}
	
	public void stopAnimating()
	{		
		returnToOrigin = false;		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(debug_forceAnimate)
		{
			// Forced every frame, so while this is set the return leg would run alongside the
			// outbound one in the same frame.
			returnToTarget = true;
		}
		
		if(returnToTarget)
		{
			
			iTween.MoveUpdate(gameObject, target.position, toTargetTime);
		}
		
		
		if(returnToOrigin)
		{
			
			iTween.MoveUpdate(gameObject, origin.position, ReturnTime);
		}
	
	}
}
