/*
 * Registers itself as the current checkpoint with a checkpoint manager when a player enters its
 * trigger. Single-player checkpoints fire once, for Player only. Coop checkpoints fire on every
 * entry and pick the manager by the Player or Player2 tag.
 */
using UnityEngine;

public class checkPoint : MonoBehaviour {
	
	GameObject checkPointManager;
	GameObject checkPointManager2;
	public Transform respawnPosition;
	public bool hasTriggered = false;
	
	public bool coopCheckpoint = false;
	
	// Use this for initialization
	public void Start () {
		checkPointManager = GameObject.FindGameObjectWithTag("checkPointManager");
		
		// The second manager is optional and stays null when no object carries its tag.
		if(GameObject.FindGameObjectWithTag("checkPointManager2")){
			checkPointManager2 = GameObject.FindGameObjectWithTag("checkPointManager2");	
		}
	}
	
	public void OnTriggerEnter(Collider col) {			
	
		if(!coopCheckpoint){
			
			if(col.gameObject.tag == "Player" && !hasTriggered)
			{		
				checkPointManager.GetComponent<checkPointManager>().setCurrentCheckpoint(gameObject);
				hasTriggered = true;
			}	
		}
		else if(coopCheckpoint){			
			if(col.gameObject.tag == "Player"){
				checkPointManager.GetComponent<checkPointManager>().setCurrentCheckpoint(gameObject);
			}
			else if(col.gameObject.tag == "Player2"){
				checkPointManager2.GetComponent<checkPointManager>().setCurrentCheckpoint(gameObject);
			}			
		}		
	}	
}
