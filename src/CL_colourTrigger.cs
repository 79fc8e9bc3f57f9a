using UnityEngine;

/// <summary>
/// Holds a colour flag only; it has no behaviour of its own.
/// </summary>
public class CL_ColourTrigger : MonoBehaviour {

	public bool isRed = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
