/*
 * Polls the active component on targetCheckActive every frame and shows or hides the laser. That
 * covers the child renderers of laserVisuals, their colliders when visualCollision is set, a
 * separate laserCollision object otherwise, and the lights under lightSources.
 */
using UnityEngine;

public class laserSystem : MonoBehaviour {
	public Transform laserVisuals;
	public GameObject targetCheckActive;
	public GameObject laserCollision;
	public Transform lightSources;
	public bool visualCollision = false;
	
	public void activate(){
		foreach(Transform laser in laserVisuals){
			laser.gameObject.renderer.enabled = true;
			if(visualCollision && laser.collider){
				laser.collider.enabled = true;
			}
			// The message is sent once per visual child, so with three children laserCollision
			// receives "enable" three times each frame.
			if(laserCollision && !visualCollision){
				laserCollision.SendMessage("enable");
			}
		}
		foreach(Transform lightSource in lightSources){
			lightSource.light.enabled = true;
		}
	}
	
	public void deactivate(){
		foreach(Transform laser in laserVisuals){
			laser.gameObject.renderer.enabled = false;
			if(visualCollision && laser.collider){
				laser.collider.enabled = false;
			}
			if(laserCollision && !visualCollision){
				laserCollision.SendMessage("disable");
			}
		}
		foreach(Transform lightSource in lightSources){
			lightSource.light.enabled = false;
		}
	}
	
	public void checkStatus(){
		if(targetCheckActive.GetComponent<active>()){
			if(targetCheckActive.GetComponent<active>().isActive){
				activate();
			}else{
				deactivate();
			}
		}
	}
	
	public void playSound(){
	}
	
	public void Update(){
		checkStatus();
	}
}
