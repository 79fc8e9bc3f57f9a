using UnityEngine;

public class killGuiManager : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Destroys a leftover object named GUIManager if one exists; without one this does
		// nothing.
		if(GameObject.Find("GUIManager")){
			Destroy(GameObject.Find("GUIManager"));
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
