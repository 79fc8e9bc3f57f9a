/*
 * Shows tutToShow through the HUD manager while a Player-tagged collider is inside this trigger,
 * and hides it otherwise. The trigger callbacks only set isInside, and Update sends show or hide
 * every frame from that flag. Start needs an object tagged HUDManager to exist.
 */
using UnityEngine;

public class CL_LiveTutorialTrigger : MonoBehaviour {

	public GameObject tutToShow;
	public CL_HUDManager HUDManager;
	public bool isInside;
	void Start () 
	{
		HUDManager = GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>();
		hideMyObj();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			isInside  = true;
		}
	}
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Player")
		{
			isInside  = true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			isInside  = false;
		}
	}
	
	void showMyObj()
	{
		HUDManager.showPanel(tutToShow);
	}
	
	void hideMyObj()
	{
		HUDManager.hidePanel(tutToShow);
	}
	
	// Update is called once per frame
	void Update () {

		if(isInside == true)
		{
			showMyObj();
		}
		
		else hideMyObj();

	}
}
