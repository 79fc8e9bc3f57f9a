/*
 * When die is called, it waits delay seconds if delay is positive, then plays sfxToPlay. It sends
 * messageToSend to target and messageToSend2 to target2, skipping any unset target and any
 * receiver without the method.
 */
using UnityEngine;

public class sendMessageOnDie : MonoBehaviour {
	public Transform target;
	public string messageToSend = "";
	
	public Transform target2;
	public string messageToSend2 = "";
	
	public string sfxToPlay = "";
	
	public float delay;
	
	//audio
	
	void playSound () {
		
		AudioController.Play(sfxToPlay, transform);
	}
	
	public void die () {
		if(delay>0) {
			Invoke("doStuff", delay);
		} else {
			doStuff();
		}
	}
	
	public void doStuff() {
		playSound();
		
		if(target) {
			target.SendMessage(messageToSend, SendMessageOptions.DontRequireReceiver);
		}
		if(target2) {
			
			target2.SendMessage(messageToSend2,SendMessageOptions.DontRequireReceiver);
		}
	}
}
