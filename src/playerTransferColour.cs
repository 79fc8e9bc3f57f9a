/*
 * Links the player to pad objects that carry a padWithLocator whose activeColour equals
 * playerPolarity. Entering or staying in a free pad's trigger activates that pad with this object
 * and remembers it in currentCol. Leaving that same pad deactivates it and clears the link. Each
 * frame, Update deactivates the remembered pad once its colour stops matching.
 */
using UnityEngine;

public class playerTransferColour : MonoBehaviour {
	
	public bool isActivating;
	public GameObject currentCol;
	public string playerPolarity="";
	public void Start () {
	
	}
	public void OnTriggerEnter (Collider col) {
			if(col.GetComponent<padWithLocator>() && !col.GetComponent<padWithLocator>().activated) {
				if(col.GetComponent<padWithLocator>().activeColour== playerPolarity) {
					currentCol = col.gameObject;
					col.GetComponent<padWithLocator>().setActivate(gameObject);
				    isActivating = true;
				}
			}
	}
	/// <summary>
	/// Repeating the enter check every physics step means a pad that becomes free or matching while
	/// the player is inside still gets activated.
	/// </summary>
	public void OnTriggerStay (Collider col) {
		
		if(col.GetComponent<padWithLocator>() && !col.GetComponent<padWithLocator>().activated ) {
			if(col.GetComponent<padWithLocator>().activeColour== playerPolarity) {
				currentCol = col.gameObject;
				col.GetComponent<padWithLocator>().setActivate(gameObject);
			    isActivating = true;	
			}
		}
	}
	
	public void OnTriggerExit (Collider col) {
		
		if(col.GetComponent<padWithLocator>() && isActivating && col.gameObject == currentCol) {
			 col.GetComponent<padWithLocator>().setDeactivate();
			 isActivating = false;
			 currentCol = null;
		}
	}
	
	public void Update() {
		//is the current object not the colour of the player?
		if(currentCol && currentCol.GetComponent<padWithLocator>() && !(currentCol.GetComponent<padWithLocator>().activeColour== playerPolarity)) {
			currentCol.GetComponent<padWithLocator>().setDeactivate();
		}
	}
}
