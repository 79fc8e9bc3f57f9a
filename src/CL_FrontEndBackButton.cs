using UnityEngine;

/// <summary>
/// Holds only a level node manager reference; no behaviour runs here.
/// </summary>
public class CL_FrontEndBackButton : MonoBehaviour {

	public levelNodeManager nodeManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
