using UnityEngine;

/// <summary>
/// Opens when every checked object is active and closes again when one stops being active.
/// </summary>
public class lockSystem : MonoBehaviour {
	//this script is attached to an empty game object
	
	public GameObject[] objectsToCheck;			//this is the target to check for an active status.
	public GameObject[] objectsToActivate;
	public GameObject[] targetsToAnimate;		//objects to animate when this lock is opened:

	/// <summary>
	/// Sized to targetsToAnimate and filled in findComponents.
	/// </summary>
	public animateToTarget[] debug_animateOffComponents; //animate to target component of both targets. do not put anything into array.


	public bool hasTriggered = false;
	public bool alwaysOn = false;
	public bool objectivesFulfilled = false;
	public bool useActivate = false;
	
	public void Start () {
		findComponents();
		if(useActivate){
			// Starts the activated objects inactive, since the lock begins closed.
			deactivateObjects();
		}
		
	}
	
	public void findComponents(){
		// The index only advances for non-null targets, packing components to the front; a target
		// without animateToTarget leaves a gap.
		int i = 0;
		debug_animateOffComponents = new animateToTarget[targetsToAnimate.Length];
		foreach(GameObject target in targetsToAnimate){
			if(target){
				if(target.GetComponent<animateToTarget>()){ //check if component exists
					debug_animateOffComponents[i] = target.GetComponent<animateToTarget>();
				}
				i+=1;
			}
		}
	}
	
	public void checkObjects(){	
		// Starts true so alwaysOn locks, or ones with nothing to check, open at once.
		objectivesFulfilled = true;
		if(!alwaysOn){	//if this lock needs stuff to be already active
				foreach(GameObject objectToCheck in objectsToCheck){
					if(objectToCheck) {
						// Objects without an active component do not block the lock.
						if(objectToCheck.GetComponent<active>()){
							if(!objectToCheck.GetComponent<active>().isActive){
								objectivesFulfilled = false;
								// One inactive object is enough, so the rest are not checked.
								break;
							}
						}
					}else{
						Debug.Log(gameObject.name + ": this lock is missing an object to check");
					}
				}
		}
	}
	
	public void animateTargets(){
		foreach(animateToTarget target in debug_animateOffComponents){
			if(target){
				target.startAnim();
			}
		}
	}
	
	public void reverseAnimateTargets(){
		foreach(animateToTarget target in debug_animateOffComponents){
			if(target)
			target.startReverseAnim();
		}
	}
	
	public void activateObjects(){
		if(useActivate){
			foreach(GameObject target in objectsToActivate){
				if(target){
					// Reaches every child that has lockActive, and children without it cause no
					// error.
					target.BroadcastMessage("lockActive", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	public void deactivateObjects(){
		if(useActivate){
			foreach(GameObject target in objectsToActivate){
				if(target){
					target.BroadcastMessage("lockInactive", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	public void FixedUpdate () {
		// Checked every physics step, but animation and activation only run when the state flips.
		checkObjects();
		// hasTriggered makes the open and close actions run once for each change.
		if(objectivesFulfilled && !hasTriggered){
			hasTriggered = true;
			animateTargets();
			activateObjects();
		}else if(!objectivesFulfilled && hasTriggered){
			hasTriggered = false;
			reverseAnimateTargets();
			deactivateObjects();
		}
	}
}
