using UnityEngine;

/// <summary>
/// Triggering sends the lift toward floorToTravelTo through animateOff and sets isAtOrigin to
/// false; init fires this once when startPressed is set.
/// </summary>
public class liftButton : canInteract {
	public GameObject liftObject;
	public GameObject floorToTravelTo;
	public bool startPressed = false;
	public bool isAtOrigin = true;
	
	public override void init(){
		if(startPressed){
			Trigger();
		}
	}
	
	public override void Trigger(){
		liftObject.GetComponent<animateOff>().animateToNewTarget(floorToTravelTo);
		isAtOrigin = false;
	}
}
