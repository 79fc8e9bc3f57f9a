using UnityEngine;

/// <summary>
/// Copies the target's position and rotation every frame; target must be assigned.
/// </summary>
public class followTarget : MonoBehaviour {
	public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = target.transform.position;
		gameObject.transform.rotation = target.transform.rotation;
	}
}
