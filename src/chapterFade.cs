using UnityEngine;

public class chapterFade : MonoBehaviour
{
	
	
	public float delay;
	public float fadeSpeed;
		
	// Use this for initialization
	void Start () {
		Invoke("fadeOut", delay);
		
	}
	
	void fadeIn() {
		// iTween alpha runs from 0 to 1, so 255 goes well past fully opaque.
		iTween.FadeTo(gameObject, 255, 1.0f);
	}
	
	void fadeOut(){
        // fadeOut runs once, delay seconds after Start. fadeIn is never scheduled here.
        iTween.FadeTo(gameObject, 0, fadeSpeed);
	}
}
