/*
 * Fades the object's material alpha to zero, either once or repeatedly, with timings optionally
 * copied from an animateToTarget component's moveSpeed. autoFadeOut starts the fade only when
 * autoFadeIn is false, because the autoFadeIn branch starts nothing.
 */
using UnityEngine;
using System.Collections;

public class fadeOverTime : MonoBehaviour {
	public bool autoFadeOut = false;
	public bool loop = false;
	public bool useAnimationLength = false;
	public float timeToFadeIn = 1f;
	public float timeToFadeOut = 1f;
	public bool autoFadeIn = true;
	
	// Use this for initialization
	void Start () {
		if(useAnimationLength && GetComponent<animateToTarget>()){
			timeToFadeIn = GetComponent<animateToTarget>().moveSpeed;
			timeToFadeOut = GetComponent<animateToTarget>().moveSpeed;
		}
		if(autoFadeIn){
		}else if(autoFadeOut) {
			StartCoroutine("fadeOut");
		}
	}
	
	public IEnumerator fadeOut(){
		if(loop){
			// Each pass sets the alpha back to half and fades it out again.
			while(true){
				resetAlpha();
				iTween.FadeTo(gameObject, 0f, timeToFadeOut);
				// Waiting the full fade time before the next pass lets each fade finish before the
				// alpha jumps back to 0.5.
				yield return new WaitForSeconds(timeToFadeOut);
			}
		}else{	
			iTween.FadeTo(gameObject, 0f, timeToFadeOut);
		}
		yield return null;
	}
	
	public void resetAlpha(){
		gameObject.renderer.material.color = new Color(
			gameObject.renderer.material.color.r,
			gameObject.renderer.material.color.g,
			gameObject.renderer.material.color.b,
			0.5f
		);
		// In loop mode fadeOut calls this on each pass, so the check stops a new coroutine from
		// starting every pass.
		if(!loop)
		StartCoroutine("fadeOut");
	}
	
	public void setInvisible(){
		gameObject.renderer.material.color = new Color(
			gameObject.renderer.material.color.r,
			gameObject.renderer.material.color.g,
			gameObject.renderer.material.color.b,
			0f
		);
	}
}
