/*
 * An interactable switch: each Trigger flips isOn and broadcasts deactivate or activate to every
 * listed object and its children. Because isOn starts true, the first press deactivates.
 */
using UnityEngine;

public class switchActive : canInteract {

	public GameObject[] objsToSwitch;
	public bool isOn = true;


	public override void Trigger () {
		thisSwitch();
	}

	// Use this for initialization
	void Start () {
	
	}

	void thisSwitch(){

		if(isOn == true){
			deactivateObjects();
		} else {
			activateObjects();
		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void activateObjects(){
		isOn = true;
		foreach(GameObject a in objsToSwitch){
			a.BroadcastMessage("activate", SendMessageOptions.DontRequireReceiver);
		}

	}

	void deactivateObjects(){
		isOn = false;
		foreach(GameObject a in objsToSwitch){
			a.BroadcastMessage("deactivate", SendMessageOptions.DontRequireReceiver);
		}
	}
}
