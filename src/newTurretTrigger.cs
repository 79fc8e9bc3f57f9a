/*
 * Finds the objects tagged Player and Player2 if present and each frame prints whether player 1
 * lies within radius (13 by default) of this object.
 */
using UnityEngine;

public class newTurretTrigger : MonoBehaviour {

public GameObject player1;
public GameObject player2;

public float radius = 13.0f;

	void Start () {
	
	//find players if they exist
		if(GameObject.FindGameObjectWithTag("Player")){
			player1 = GameObject.FindGameObjectWithTag("Player");
		}
		
		if(GameObject.FindGameObjectWithTag("Player2")){
			player2 = GameObject.FindGameObjectWithTag("Player2");
		}
		
		
	
	}
	

	void Update () {
		// Skipped when no Player was found at Start.
		if(player1){
			if(Vector3.Distance(player1.transform.position, transform.position) <= radius){
				print ("p1 inside");
			}else{
				print ("p1 outside");
			}
		}
		
	}
	
}
