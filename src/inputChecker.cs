using UnityEngine;

/// <summary>
/// Has no behaviour; the component only marks the object it is on.
/// </summary>
public class inputChecker : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
