/*
 * Shows and hides the object's renderer on request, either by toggling the renderer when noAlpha
 * is set or by tweening its alpha with iTween otherwise. Fade-in tweens to fadeInToValue over
 * fadeInTime, fade-outs go to zero over fadeOutTime or fadeOutFastTime, and the instant variants
 * apply the change with zero duration.
 */
using UnityEngine;

public class fadeInAndOutOnCommand : MonoBehaviour {
	public bool forceFadeInvalue = false;
	public bool noAlpha = false;
	public float fadeInTime = 1f;
	public float fadeOutTime = 1f;
	public float fadeOutFastTime = .1f;
	public float fadeInToValue = 1f;
	public bool startFadedOut = true;
	
	// Use this for initialization
	void Start () {
		if(startFadedOut){
			// The renderer is enabled before fadeOutInstant so that, with alpha fading, the object
			// stays drawable at zero alpha; with noAlpha it is disabled again at once.
			this.renderer.enabled = true;
			fadeOutInstant();
		}
	}
	
	public void setFadeInValue(float a){
		// When forceFadeInvalue is set, fadeInToValue keeps its Inspector value and calls here are
		// ignored.
		if(!forceFadeInvalue){
			fadeInToValue = a;
		}
	}
	
	public void fadeOutInstant(){
		if(noAlpha){
			this.renderer.enabled = false;
		}else{
			iTween.FadeUpdate(gameObject, 0f, 0f);
		}
	}
	
	public void fadeInInstant(){
		if(noAlpha){
			this.renderer.enabled = true;
		}else{
			// Stopping running tweens first keeps an ongoing FadeTo from overwriting the instant
			// alpha.
			iTween.Stop(gameObject);
			if(forceFadeInvalue){
				iTween.FadeUpdate(gameObject, fadeInToValue ,0f);
			}else{
				iTween.FadeUpdate(gameObject, 1f ,0f);
			}
		}
	}
	
	public void setFadeOutTime(float a){
		fadeOutTime = a;
	}
	
	public void fadeIn(){
		if(noAlpha){
			this.renderer.enabled = true;
		}else{
			iTween.FadeTo(gameObject, fadeInToValue, fadeInTime);
		}
	}
	public void fadeOut(){
		if(noAlpha){
			this.renderer.enabled = false;
		}else{
			iTween.FadeTo(gameObject, 0f, fadeOutTime);
		}
	}
	public void fadeOutFast(){
		if(noAlpha){
			this.renderer.enabled = false;
		}else{
			iTween.FadeTo(gameObject, 0f, fadeOutFastTime);
		}
	}
}
