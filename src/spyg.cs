using UnityEngine;

/// <summary>
/// Empty behaviour with no fields or logic.
/// </summary>
public class spyg : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
	}
}
