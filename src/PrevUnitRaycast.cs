/*
 * Each preview marker probes a short distance along the arc's direction at its own position. On a
 * hit, it moves the explosion object to the hit point, facing out of the surface.
 */
using UnityEngine;

public class PrevUnitRaycast : MonoBehaviour {
	
	public UnitInfo unitInfo;
	
	private Transform par;
	private float g = 9.81f;
	public int lookMask;
	public int lookLayer = 2;
	public int playerLayer = 2; // playerd layer
	public int targetFinder = 20; // Its the target finder thing
	
	public GameObject explosion;
	// Use this for initialization
	void Start ()
	{
		// With the defaults, lookLayer and playerLayer are both 2, so only layers 2 and 20 are
		// excluded.
		lookMask = ~((1 << lookLayer)|(1 << playerLayer)|(1 << targetFinder));
		par = transform.parent;
	}
	
	// Update is called once per frame
	void Update ()
	{
		RaycastHit hit;	

		Vector3 parPos = par.InverseTransformPoint(transform.position);
		// Slope of the parabola at forward distance parPos.z, so target points along the arc in
		// the parent's space.
		float y = -g * parPos.z / (Mathf.Pow(Mathf.Cos(unitInfo.angle) * unitInfo.vel, 2)) + Mathf.Tan(unitInfo.angle);
		
		Vector3 target = new Vector3(unitInfo.xVect, y, 1);
		
		Debug.DrawRay(transform.position, transform.TransformDirection(target), Color.blue);
		
		if (Physics.Raycast(transform.position, par.TransformDirection(target), out hit, 0.5f, lookMask))
		{
			explosion.transform.position = hit.point;
			explosion.transform.rotation = Quaternion.LookRotation(hit.normal);
		}
	}
}
