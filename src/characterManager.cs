/*
 * Tracks a character's health and turns it into a ragdoll when it dies. Damage lowers health, and
 * the first drop to zero or below runs die. die retags the object as a pickup, broadcasts iAmDead
 * and clears its action text.
 */
using UnityEngine;

public class characterManager : MonoBehaviour {	
		
	public bool isAlive = true;
	public int health = 100;
	public Transform ragDollParent;	
	public float diePushBackForce = 500;
	// Use this for initialization
	
	void Start () {	
		// A living character keeps its ragdoll still; one placed already dead starts limp.
		if(!isAlive){
			enableRagDoll();
		}
	}	
	
	public void tookDamage(int a){		
		
		Debug.Log(gameObject.name + "took " + a + " damage");		
		health -= a;	
		updateCharStatus();
	}	
	
	public void updateCharStatus() {		
		// isAlive makes death happen once: 100 health hit twice for 60 ends at -20 and dies, and
		// later hits do nothing more.
		if(health <= 0 && isAlive)		
			die();		
	}	
		
	
	
	public void die() {	
		
		gameObject.tag = "pickUp";
		isAlive = false;
		BroadcastMessage("iAmDead");		
		enableRagDoll();
		
		if(GetComponent<actionDescribe>()){
			GetComponent<actionDescribe>().defaultStateAction = string.Empty;        	
        	GetComponent<actionDescribe>().secondStateAction = string.Empty;   
		}
		
	}	
	
	
	public void enableRagDoll(){	
		if( ragDollParent){			
			ragDollParent.GetComponent<Rigidbody>().isKinematic = false;
			
			// Only direct children of ragDollParent are freed; deeper bones keep their kinematic
			// state.
			foreach(Transform child in ragDollParent){
				if(child.GetComponent<Rigidbody>()){
					child.GetComponent<Rigidbody>().isKinematic = false;
				}			
			}
		}		
	}
}
