/*
 * A touchText that reloads the current level when triggered. Its collider can be switched on and
 * off.
 */
using UnityEngine;

public class restartButton : touchText {
    
	//restarts the level
	public override void Trigger () {
		
			Application.LoadLevel(Application.loadedLevel);
	}
	
	public void activateCollider () {
			collider.enabled = true;
	}
	public void deactivateCollider () {
		
		collider.enabled = false;
	}
}
