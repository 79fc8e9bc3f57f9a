using UnityEngine;

/// <summary>
/// Each frame faces the tracked point and pushes toward it with force growing with distance.
/// </summary>
public class trackTarget : MonoBehaviour {

    public Transform posToTrack;
    Rigidbody myRb;
    public float forceToAdd = 100f;
	// Use this for initialization
	void Start () {
        myRb = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(posToTrack.position);
        // Force is proportional to the offset: 2 units away with forceToAdd 100 gives 200.
        myRb.AddForce((posToTrack.position - transform.position) * forceToAdd);
    }
}
