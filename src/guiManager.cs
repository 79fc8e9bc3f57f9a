using UnityEngine;

/// <summary>
/// Sets the pick-up prompt on a GUIText object named objectText.
/// </summary>
public class guiManager : MonoBehaviour {
	private GameObject objectTxt;
	private bool objFound = false;

	// Use this for initialization
	void Start () {
		// Looked up by name, so the scene needs an object named objectText.
		objectTxt = GameObject.Find("objectText");
	}
	
	public void objectIsFound(){
		objectTxt.guiText.text = "Press E to pick up";
		
	}
	
	public void objectNotFound(){
		objectTxt.guiText.text = string.Empty;
	}
	
	public void objectHeld(){
		objectTxt.guiText.text = "Press E to drop";
	}
	// Update is called once per frame
	void Update () {
		
	}
}
