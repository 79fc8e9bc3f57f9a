/*
 * Keeps the player riding a moving platform by copying the platform's rigidbody velocity onto the
 * player while the player is inside this trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class platformPlayerStick : MonoBehaviour {
	
	public GameObject Player;
	public bool playerInside;
	public GameObject platform;
	
	private void Start(){
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	private void OnTriggerEnter (Collider col){
		// After an exit, playerInside stays true for 0.1 s until allowEntrance clears it, so a
		// quick re-entry in that window is ignored.
		if(playerInside == false){
			if(col.gameObject == Player){
				Player.rigidbody.velocity = platform.rigidbody.velocity;
				playerInside = true;
			}
		}
	}
	
	private void OnTriggerStay (Collider col){
		if(playerInside == true){
			if(col.gameObject == Player){
				Player.rigidbody.velocity = platform.rigidbody.velocity;
			}
		}
	}
	
	private void OnTriggerExit (Collider col){
		if(playerInside == true && col.gameObject == Player){
			// Only the player leaving clears its velocity.
			Player.rigidbody.velocity = Vector3.zero;
			StartCoroutine("allowEntrance");
		}
	}
	
	IEnumerator allowEntrance () {
        yield return new WaitForSeconds(.1f);
		playerInside = false;
    }
}
