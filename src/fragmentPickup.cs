/*
 * A pickup that tells the game manager a fragment was collected and then destroys itself.
 */
using UnityEngine;

public class fragmentPickup : canInteract {

	public m_gameManager gameManager;

	// Use this for initialization
	void Start () {
	
		if(GameObject.FindGameObjectWithTag("gameManager"))
		{
			// The lookup is optional; without a tagged manager the field keeps its inspector
			// value.
			gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		}
	}
	
	public override void Trigger(){
		tellGameManagerCollected();
		// Reporting happens before Destroy, which only removes the object at the end of the frame.
		Destroy(gameObject);
	}

	public void tellGameManagerCollected(){
	gameManager.fragmentWasCollected();
	}
}
