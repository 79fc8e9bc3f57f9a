/*
 * A switch that broadcasts on or off messages to up to three targets and their children, and keeps
 * isOn, its material and a sound in step. Trigger toggles between turnOnFlow and turnOffFlow; with
 * singleState set, it always turns on. Start sends the flow that matches the initial isOn after
 * 0.1 seconds.
 */
using UnityEngine;

public class sendMessageOnInteractSwitch : canInteract{
			
	public Transform target;
	public Transform target2;
	public Transform target3;
	
	public bool singleState;
	public bool isOn;
	
	public Material offMat;
	public Material onMat;
			
	public bool storagePad;
	
	//three allow three different targets
	public string turnOnMessage = "testMessage";
	public string turnOffMessage = "testMessage";
	public string turnOnMessage2 = "testMessage2";
	public string turnOffMessage2 = "testMessage2";
	public string turnOnMessage3 = "testMessage3";
	public string turnOffMessage3 = "testMessage3";
	
	//sound
	public void playSound () {
		AudioController.Play("LaserSwitch",transform);
	}
	
	public void Start () {
		
		if(isOn) {
			Invoke("turnOnFlow",0.1f);
		} else {
			Invoke("turnOffFlow",0.1f);
		}
	}
	
	public void turnOffFlow () {
		
				if(target) {
					
					// BroadcastMessage reaches the target and all its children.
					// DontRequireReceiver lets objects without the method pass without an error.
					target.BroadcastMessage(turnOffMessage, SendMessageOptions.DontRequireReceiver);
				}
				if(target2) {
					target2.BroadcastMessage(turnOffMessage2, SendMessageOptions.DontRequireReceiver);
				}
		       
					if(target3) {
						
						target3.BroadcastMessage(turnOffMessage3, SendMessageOptions.DontRequireReceiver);
					}
					isOn = false;
					TurnOffVisual ();
					// The sound plays on every flow, including the one that Start sends.
					playSound();
	}
	public void turnOnFlow () {
		
				if(target) {
					
					target.BroadcastMessage(turnOnMessage, SendMessageOptions.DontRequireReceiver);
				}
				if(target2) {
					target2.BroadcastMessage(turnOnMessage2, SendMessageOptions.DontRequireReceiver);
				}
		       
					if(target3) {
						
						target3.BroadcastMessage(turnOnMessage3, SendMessageOptions.DontRequireReceiver);
					}
					isOn = true;
					TurnOnVisual ();
					playSound();
	}
	
	
	public override void Trigger () {
		//send it
			if(!singleState) {
				if(isOn) {
					turnOffFlow();
				} else {
					turnOnFlow();
				}
			} else {
					turnOnFlow();
			}
		
	}
	
	public void TurnOnVisual () {
		
		if(onMat && renderer) {
			renderer.material = onMat;
		}
		
	}
	
	public void TurnOffVisual () {
		
		// Both visuals test onMat, so offMat is applied only when onMat is also assigned.
		if(onMat && renderer) {
			renderer.material = offMat;
		}
	}
}
