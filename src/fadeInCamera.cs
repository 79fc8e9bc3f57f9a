/*
 * Reveals the scene by enabling the fadeBox renderer at Start and then, delay seconds after
 * fadeOut, tweening its alpha to zero over fadeOverHowLong seconds.
 */
using UnityEngine;

public class fadeInCamera : MonoBehaviour {
	public GameObject fadeBox;
	public bool fadeOutOnStart = false;
	public bool isEnabled = true;
	public float fadeOverHowLong = 5f;
	public float delay = 5f;
	
	
	public void Start () {
		if(isEnabled && fadeBox){
			fadeBox.renderer.enabled = true;
		}
		
		if(fadeOutOnStart){
			fadeOut();
		}
	}
	
	public void fadeOut(){
		Invoke("nowFade", delay);
	}
	
	public void nowFade(){
		if(fadeBox){
			iTween.FadeTo(fadeBox, 0f, fadeOverHowLong);
		}
	}
}
