using UnityEngine;

public class CL_AppearAtTarget : MonoBehaviour {

	Vector3 origPos;
		
	public Transform target;
	

	// Use this for initialization
	void Start () 
	{
		// The position is captured once, so appearAtOrigin always returns here, even after
		// repeated moves.
		origPos = transform.position;
	}
	
	public void appearAtTarget ()
	{
		if (target)
		{
			transform.position = target.transform.position;
		}
	}
	
	public void appearAtOrigin ()
	{
		transform.position = origPos;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
