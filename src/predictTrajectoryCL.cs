using UnityEngine;

public class predictTrajectoryCL : MonoBehaviour {
	
	public GameObject targetObj;
	

	public int lookMask;
	public int lookLayer = 2; // the lookLayer
	public int playerLayer = 2; // playerd layer
	public int targetFinder = 20; // Its the target finder thing
	public int cubeLayer = 8; // in case layers change
	// Use this for initialization
	void Start ()
	{
		// This mask also excludes the cube layer; layer numbers are inspector fields so they can
		// follow project changes.
		lookMask = ~((1 << lookLayer)|(1 << playerLayer)|(1 << targetFinder)|(1 << cubeLayer));
	}
	
	// Update is called once per frame
	void Update ()
	{
		RaycastHit hit;
		// If nothing is hit within 300 units, the target marker stays where it was.
		if (Physics.Raycast(transform.position, transform.forward, out hit, 300, lookMask ))
		{
			Debug.DrawLine(transform.position, hit.point, Color.red);
			targetObj.transform.position = hit.point;
			targetObj.transform.rotation = Quaternion.LookRotation(hit.normal);
		}
	}
}
