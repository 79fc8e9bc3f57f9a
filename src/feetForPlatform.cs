/*
 * Makes the tagged Player a child of any "platform" it collides with, so it rides along, and
 * restores the parent saved at Start when any collision ends.
 */
using UnityEngine;

public class feetForPlatform : MonoBehaviour {
	public GameObject Player;
	public Transform origParent;
	
	void Start () {
	Player = GameObject.FindGameObjectWithTag("Player");
	origParent = Player.transform.parent;
	}
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag == "platform"){
			Player.transform.parent = col.transform;
		}
	}
	void OnCollisionStay(Collision col){
		if(col.gameObject.tag == "platform"){
			Player.transform.parent = col.transform;
		}
	}
	void OnCollisionExit(Collision col){
		Player.transform.parent = origParent;
	}
}
