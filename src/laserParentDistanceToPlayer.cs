/*
 * Switches the lasers under this object on or off by broadcasting activateLasers or
 * deactivateLasers to its children as the Player comes within minDist (20 units) or leaves.
 * lasersOn records the last broadcast, so a message goes out only when the state changes.
 */
using UnityEngine;

public class laserParentDistanceToPlayer : MonoBehaviour {

public GameObject Player;
private float minDist = 20.0f;
public bool lasersOn;

	// Use this for initialization
	void Start () {
	
	Player = GameObject.FindGameObjectWithTag("Player");
	// Starting off means the first frame in range sends activateLasers.
	disableAllLasers();
	}
	
	public void enableAllLasers(){
	
	transform.BroadcastMessage("activateLasers",SendMessageOptions.DontRequireReceiver);
	lasersOn = true;
	}
	
	public void disableAllLasers(){
	
	transform.BroadcastMessage("deactivateLasers",SendMessageOptions.DontRequireReceiver);
	lasersOn = false;
	}

	
	public void measureDistanceToPlayer(){
	
		if(Vector3.Distance(transform.position, Player.transform.position) <= minDist)
			{
			if(!lasersOn){
			enableAllLasers();
			}
		
			}else{
			if(lasersOn){
			disableAllLasers();
			}
		
			}
	
	}
	// Update is called once per frame
	void Update () {
	measureDistanceToPlayer();
	}
}
