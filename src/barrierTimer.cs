/*
 * Opens a barrier on Trigger and closes it again after timeToEnable seconds; further triggers are
 * ignored while it is open.
 */
using UnityEngine;

public class barrierTimer : sendMessageOnInteract {

	
	public bool on;
	
	public animateToTarget barrier;
	

	public float timeToEnable = 10.0f;
	
	
	public override void Trigger(){
		
		Debug.Log("trigger hit");
		// on blocks re-entry until enableBarrier clears it, so only one reverse is ever scheduled
		// at a time.
		if(!on)
		{
			on = true;
			disableBarrier();
			Invoke("enableBarrier",timeToEnable);
		}
		
		
		
	}
	
	
	public void disableBarrier(){
		
		barrier.animateToTheTarget();
		
	}
	
	
	public void enableBarrier(){
		
		barrier.animateReverse();
		on = false;
	}
	
	
}
