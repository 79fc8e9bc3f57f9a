using UnityEngine;

/// <summary>
/// Has no behaviour; it only holds a cube reference.
/// </summary>
public class vsModeCubeSpawner : MonoBehaviour {

	public GameObject myCube;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
