/*
 * Fades the object out after delay seconds, using fadeSpeed as the fade's duration in seconds.
 */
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
		iTween.FadeTo(gameObject, 1, 1.0f);
	}
	
	void fadeOut(){
        iTween.FadeTo(gameObject, 0, fadeSpeed);
	}
}
