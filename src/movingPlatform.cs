/*
 * A colour trigger that moves a target forward or back through its animateToTarget component. It
 * can also swap this object's material to show the active state.
 */
using UnityEngine;

public class movingPlatform : colourTrigger {
	
	public GameObject target;
	public animateToTarget targetComponent;
	public GameObject platformNull;
	public Material originalMat;
	public Material activeMat;
	public bool useHighLightMat;
	
	public void Start(){
		// target must be assigned before Start, because Trigger and UnTrigger use this cached
		// component.
		targetComponent = target.GetComponent<animateToTarget>();
		
	}
	
	
	
	public override void Trigger(){
		targetComponent.animateToTheTarget();
		if(useHighLightMat == true){
			gameObject.renderer.material = activeMat;
		}
	}
	
	public override void UnTrigger(){
		targetComponent.animateReverse();
		if(useHighLightMat == true){
			gameObject.renderer.material = originalMat;
		}
	}
}
