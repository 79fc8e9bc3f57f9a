using UnityEngine;

public class loadLevel : MonoBehaviour {

	public string levelToLoad;

	// Use this for initialization
	void Start () {
	
		// Loads levelToLoad by name as soon as this object starts.
		Application.LoadLevel(levelToLoad);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
