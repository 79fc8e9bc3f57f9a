/*
 * Switches every direct child CL_LaserRay on or off together and shows or hides up to two plane
 * renderers to match. Start applies the inspector isActive value once, and lockActive and
 * lockInactive switch the group later.
 */
using UnityEngine;

public class CL_LaserParent : MonoBehaviour {

	public bool isActive = false;
	public Renderer plane1;
	public Renderer plane2;
	void Start () 
	{
		if(isActive == true)
		{
			turnOnLasers();
		}
		else
		{
			turnOffLasers();
		}
	}
	
	public void lockActive ()
	{
		turnOnLasers();
	}
	
	public void lockInactive ()
	{
		turnOffLasers();
	}

	
	/// <summary>
	/// Iterating a Transform yields only its immediate children, and a child without CL_LaserRay is
	/// skipped. Each ray's isActive field is set directly, so the rays' own visual objects are left
	/// as they are.
	/// </summary>
	void turnOnLasers()
	{
		foreach (Transform child in transform) 
		{
			if(child.GetComponent<CL_LaserRay>())
			{
				child.GetComponent<CL_LaserRay>().isActive = true;
			}
			
		}
		turnOnVisual();
	}
	
	void turnOffLasers()
	{
		foreach (Transform child in transform) 
		{
			if(child.GetComponent<CL_LaserRay>())
			{
				child.GetComponent<CL_LaserRay>().isActive = false;
			}
		}
		turnOffVisual();
	}
	
	void turnOnVisual()
	{
		if(plane1)
		{
			plane1.renderer.enabled = true;
		}
		if(plane2)
		{
			plane2.renderer.enabled = true;
		}
	}
	
	void turnOffVisual()
	{
		if(plane1)
		{
			plane1.renderer.enabled = false;
		}
		if(plane2)
		{
			plane2.renderer.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
