using UnityEngine;

/// <summary>
/// Moves toward target, then back to origin, with two timed Invoke steps.
/// </summary>
public class recoilAnimation : MonoBehaviour {
	
	//where to start the animation
	public Transform origin;
	//where to animate to
	public Transform target;
	//animate to target
	public bool recoilToTarget;
	//animate back
	public bool recoilToOrigin;
	//how long to animate to target
	public float recoilTime = 0.5f;
	//how long to animate back to origin
	public float recoilReturnTime = 0.5f;
	
	public void shootAnim () {
		
		recoilToTarget = true;
		// The return starts after recoilTime, so calling shootAnim again before then queues a
		// second return.
		Invoke("animateToOrigin", recoilTime);
	}
	
	//start animating back to origin
	public void animateToOrigin () {
		recoilToTarget = false;
		recoilToOrigin = true;
		Invoke("stopAnimating", recoilReturnTime);
		
	}
	
	//finish animation
	public void stopAnimating () {
		
		recoilToOrigin = false;
	}
	
	void Update () {
		
		// Both flags can be true in the same frame only briefly, because animateToOrigin clears
		// recoilToTarget before setting recoilToOrigin.
		if(recoilToTarget) {
			iTween.MoveUpdate(gameObject, target.position, recoilTime);
			
		} if(recoilToOrigin) {
			
			iTween.MoveUpdate(gameObject, origin.position, recoilReturnTime);
		}
	}
}
