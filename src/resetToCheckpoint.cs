using UnityEngine;

/// <summary>
/// Moves players one and two back to their checkpoints or the spawn point, dropping any held object
/// first.
/// </summary>
public class resetToCheckpoint : MonoBehaviour {
	
	checkPointManager checkPointManager;
	checkPointManager checkPointManager2;
	m_gameManager gameManager;
    GameObject Player;
	GameObject Player2;
	GameObject mainCam;
	GameObject mainCam2;
	GameObject lastHeldObject;
	checkPoint theCurrentCheckpoint;
	dragObjectCL dragObjectCL;
	dragObjectCL dragObjectCL2;
	// Use this for initialization
	void Start () {
	    findObjects();
		
	}
	
	/// <summary>
	/// Optional objects are looked up only when their tag exists, so the matching fields stay null
	/// in scenes that lack them.
	/// </summary>
	public void findObjects () {
		Player = GameObject.FindGameObjectWithTag("Player");
		Player2 = GameObject.FindGameObjectWithTag("Player2");
		
		if(GameObject.FindGameObjectWithTag("checkPointManager")) {
			checkPointManager = GameObject.FindGameObjectWithTag("checkPointManager").GetComponent<checkPointManager>();
		}
		if(GameObject.FindGameObjectWithTag("checkPointManager2")) {
			checkPointManager2 = GameObject.FindGameObjectWithTag("checkPointManager2").GetComponent<checkPointManager>();
		}
		if(GameObject.FindGameObjectWithTag("mainCam2")) {
		    mainCam2 = GameObject.FindGameObjectWithTag("mainCam2");
		}
		if(GameObject.FindGameObjectWithTag("gameManager")) {
			
			gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		}
		// Needs a camera tagged MainCamera; player two's drag comes from mainCam2 when there is one.
		mainCam =  Camera.main.gameObject;
		dragObjectCL = mainCam.GetComponent<dragObjectCL>();
		dragObjectCL2 = (mainCam2 ? mainCam2 : mainCam).GetComponent<dragObjectCL>();
	}
	
	//any object that touches the trigger object respawns at current chekcpoint
	public void respawnOnLatestCheckpoint ( ) {
		// The held object is dropped before teleporting, so it is not carried to the checkpoint.
		dragObjectCL.dropIfHolding();
		if(checkPointManager) {
			
			// A current checkpoint without a checkPoint component, such as the spawn point, is
			// itself the respawn place.
			Transform respawnAt = checkPointManager.currentCheckpoint.transform;
			if(checkPointManager.currentCheckpoint.GetComponent<checkPoint>()) {
				
				theCurrentCheckpoint = checkPointManager.currentCheckpoint.GetComponent<checkPoint>();
				
			    theCurrentCheckpoint = checkPointManager.currentCheckpoint.GetComponent<checkPoint>();
				respawnAt = theCurrentCheckpoint.respawnPosition;
			} else {
				
				Debug.Log("NO CURRENT CHECKPOINT");
			}
			Player.transform.position = respawnAt.position;
		    Player.transform.rotation = respawnAt.rotation;
			// The camera's rotation is set too, so the view faces the respawn direction.
			mainCam.transform.rotation = respawnAt.rotation;
			
			//reenable camera control
			Invoke("enableCamera",1);
		}
	}
	
	//same as respawn but for player 2
	public void respawnP2OnLatestCheckpoint ( ) {
		// Drops player two's held object, then respawns Player2 with checkPointManager2 and
		// mainCam2.
		dragObjectCL2.dropIfHolding();
		if(checkPointManager2) {
			
			Transform respawnAt = checkPointManager2.currentCheckpoint.transform;
			if(checkPointManager2.currentCheckpoint.GetComponent<checkPoint>()) {
				
				theCurrentCheckpoint = checkPointManager2.currentCheckpoint.GetComponent<checkPoint>();
				
			    theCurrentCheckpoint = checkPointManager2.currentCheckpoint.GetComponent<checkPoint>();
				respawnAt = theCurrentCheckpoint.respawnPosition;
			} else {
				
				Debug.Log("NO CURRENT CHECKPOINT");
			}
			Player2.transform.position = respawnAt.position;
		    Player2.transform.rotation = respawnAt.rotation;
			mainCam2.transform.rotation = respawnAt.rotation;
			
			//reenable camera control
			Invoke("enableCameraP2",1);
		}
	}
	
	public void enableCamera () {
		
		
		mainCam.GetComponent<vp_FPSCamera_polarity>().Refresh();
	}
	public void enableCameraP2 () {
		
		
		mainCam2.GetComponent<vp_FPSCamera_polarity>().Refresh();
	}
	
	
	/// <summary>
	/// Does nothing when there is no checkpoint manager; with a manager but no spawnPoint, only the
	/// camera refresh runs.
	/// </summary>
	public void respawnAtSpawnPoint() {
		if(checkPointManager) {
			
			if(checkPointManager.spawnPoint) {
				Player.transform.position = checkPointManager.spawnPoint.transform.position;
			    Player.transform.rotation = checkPointManager.spawnPoint.transform.rotation;
				mainCam.transform.rotation = checkPointManager.spawnPoint.transform.rotation;
				
			} else {
				
			}
			
		    
			//reenable camera control
			Invoke("enableCamera",1);
		}
	}
	
}
