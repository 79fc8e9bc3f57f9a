/*
 * Marks a holdable object. A quarter second after Start it enables itself and finds the Player;
 * after that, trigger contact with anything but the player sets onGround. activated and
 * deActivated flip isUp and set the linked trigger object's actionDescribe state, and activated
 * also records which object activated it. While enabled, each physics step hides the highlight.
 */
using UnityEngine;

public class pUp : MonoBehaviour {
	
	public GameObject Player;
	public GameObject highlight;
	public bool rotateToHold;
	public bool onGround;
	public bool collisionEnable = true;
	public bool enable, isUp;
	public bool detatchFromParentOnStart;
	
	public GameObject triggerObj;
	public GameObject objActivatedBy; //for vs relic
	
	
	public void Start(){
		Invoke("grabObjects", .25f);
		if(detatchFromParentOnStart == true){
			if(transform.parent != null){
				transform.parent = null;
			}
		}
	}
	
	public void grabObjects(){
		enable = true;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	public void OnTriggerEnter(Collider col){
		// Player is null until grabObjects runs, so before then any collider, the player included,
		// sets onGround.
		if(col.gameObject != Player){
			onGround = true;
		}
	}
	
	public void OnTriggerStay(Collider col){
		if(col.gameObject != Player){
			onGround = true;
		}	
	}
	
	public void OnTriggerExitStay(){
		onGround = false;
	}
	
	public void showHighlight(){
		if(highlight != null){
			highlight.renderer.enabled = true;
		}
	}
	
	public void hideHighLight(){
		if(highlight != null){
			highlight.renderer.enabled = false;
		}
	}
	
	public void activated(GameObject activatedByObj){ //not animated, simple
		if(triggerObj!= null){
			if(triggerObj.GetComponent<actionDescribe>()){
				triggerObj.GetComponent<actionDescribe>().setStateActive();
			}
		}
		objActivatedBy = activatedByObj;
		isUp = true;
	}
	
	public void deActivated(){
		if(triggerObj!= null){
			if(triggerObj.GetComponent<actionDescribe>()){
				triggerObj.GetComponent<actionDescribe>().setDefault();
			}
		}
		isUp = false;
	}
	
	public void FixedUpdate(){
		if(enable == true){
			if(highlight != null){
				hideHighLight();
			}
		}
	}
	
}
