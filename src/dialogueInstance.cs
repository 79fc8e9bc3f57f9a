using UnityEngine;

/// <summary>
/// Holds a single speech node value; it has no behaviour of its own.
/// </summary>
public class dialogueInstance : MonoBehaviour {

	public string speechNode1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
