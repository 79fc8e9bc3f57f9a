using UnityEngine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class positionOnScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
