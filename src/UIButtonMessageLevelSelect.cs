using UnityEngine;

/// <summary>
/// Adds nothing of its own on top of UIButtonMessage.
/// </summary>
public class UIButtonMessageLevelSelect : UIButtonMessage {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
