using UnityEngine;

/// <summary>
/// Holds textToDisplay only and runs no logic of its own.
/// </summary>
public class containsTextToBeRead : MonoBehaviour {

	public string textToDisplay;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
