/*
 * Lets the player pass this gate only while the player's polarity string equals gatePolarity,
 * checked again every frame.
 */
using UnityEngine;

public class colourGate : MonoBehaviour {
	
	private GameObject Player;
	public string gatePolarity = string.Empty;
	
	
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		
		// Any mismatch makes the gate solid to the player.
		if(Player.GetComponent<playerTransferColour>().playerPolarity != gatePolarity){
			Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider, false);
		}
		else{
			Physics.IgnoreCollision(Player.GetComponent<Collider>(), collider, true);
		}
	}
}
