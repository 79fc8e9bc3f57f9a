/*
 * Shows a tutorial panel through the game manager the first time its trigger condition is met,
 * then records the value 5 under mySaveID in PlayerPrefs so later loads skip it. Entering the
 * trigger as either player shows it at once, unless requireHolding or triggerWhenPickup asks that
 * the player also be holding an object. With triggerWhenPickup, Update also fires as soon as a
 * pickup happens anywhere.
 */
using UnityEngine;

public class CL_ShowTutorialScreenTrigger : MonoBehaviour {

	private m_gameManager gameManager;
	public GameObject panelToShow;

	public string mySaveID;

	public bool isEnabled;
	public bool requireHolding;
	public bool triggerWhenPickup;

	public bool debug_resetThisData;

	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so any stored value but 5 (including none) counts as
		// not yet shown.
		if(PlayerPrefs.GetInt(mySaveID) != 5){ //if this data hasnt been set then show it self..
		gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		isEnabled = true;
		}else{
			// A seen trigger also stays disabled, because isEnabled is never set true on this
			// path.
			collider.enabled = false;
		}
	}

	/// <summary>
	/// Disabling the collider and clearing isEnabled before saving stops a second enter or the
	/// Update check from showing the panel again in the same scene.
	/// </summary>
	void showAndSave(){
		gameManager.showTutorialPanel(panelToShow);
		collider.enabled = false;
		isEnabled = false;
		PlayerPrefs.SetInt(mySaveID,5);
		PlayerPrefs.Save();
	}

	void OnTriggerEnter (Collider col){
		if(isEnabled)
		{
		if(col.tag == "Player" || col.tag == "Player2")
		{
			if(!requireHolding && !triggerWhenPickup)
			{
				showAndSave();
			}else
			{
				// Either flag leads here, so requireHolding and triggerWhenPickup both make
				// entering pass only while an object is held.
				if(Camera.main.GetComponent<dragObjectCL>().amHolding)
				{
					showAndSave();
				}
			}
		}
		}	
	}


	// Update is called once per frame
	void Update () {
		if(triggerWhenPickup && isEnabled)
		{
			if(Camera.main.GetComponent<dragObjectCL>().amHolding){
				showAndSave();
			}
		}
	
		// While the flag stays on, the key is reset to 0 and saved every frame.
		if(debug_resetThisData)
		{
		PlayerPrefs.SetInt(mySaveID,0);
		PlayerPrefs.Save();
		}
	}
}
