/*
 * Tracks whether a menu button is the selected one and mirrors that state to the button's own
 * components by sending OnHover true or false to its GameObject.
 */
using UnityEngine;

public class CL_ButtonSelecter : MonoBehaviour {
	
	public bool isActive;//this is checked to see whether it is active
	
	public CL_ButtonSelecter downFromMe;
	public CL_ButtonSelecter upFromMe;

	
	public bool debuglogActive;
	// Use this for initialization
	public void Start () 
	{
		// Every button starts unselected, which also sends OnHover false and clears any hover
		// look.
		setInactive();
	}
	
	public void youHover() 
	{
		gameObject.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
	}
	
	public void stopHover()
	{
		gameObject.SendMessage("OnHover", false, SendMessageOptions.DontRequireReceiver);
	}
	
	public void setInactive()
	{
		isActive = false;
		stopHover();
	}
	
	public void setActive()
	{
		if (debuglogActive)
		{
			Debug.Log ("active was called");
		}
		
		isActive = true;
		youHover();
	}
	
	
}
