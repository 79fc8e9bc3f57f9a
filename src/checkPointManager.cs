/*
 * Keeps one player's current checkpoint and last held object. Start finds the player by tag and
 * prefers spawnPoint over any tagged checkpoint. When useSpawnPoint is set, it respawns the player
 * there at once.
 */
using UnityEngine;

public class checkPointManager : MonoBehaviour {
	
	public GameObject currentCheckpoint;
	public GameObject spawnPoint;	
	public GameObject Player;
	
	public GameObject lastHeldObject;
	public bool isPlayer2CP = false;
	public bool useSpawnPoint = true;
	
	
	public void lookForObjects() {
		// A tagged checkpoint is looked for only when no spawn point is set; otherwise the spawn
		// point wins in Start.
		if (!spawnPoint) {
			if(GameObject.FindGameObjectWithTag("checkPoint")){
				currentCheckpoint = GameObject.FindGameObjectWithTag("checkPoint");
			}
		}
	}
	
	public void Start () {		
		
		lookForObjects();
		
		if(!isPlayer2CP){
			Player = GameObject.FindGameObjectWithTag("Player");
		}
		else {
			Player = GameObject.FindGameObjectWithTag("Player2");
		}
		
		if(spawnPoint) {
			currentCheckpoint = spawnPoint;
		}
		
		if(useSpawnPoint){
			Player.GetComponent<resetToCheckpoint>().respawnAtSpawnPoint();
		}				
	}	
	
	public void lastObjectHeld(GameObject a) {		
		lastHeldObject = a;		
	}	
	
	public void setCurrentCheckpoint(GameObject a){
		currentCheckpoint = a;
	}	
	
	void Update () {
	}
}
