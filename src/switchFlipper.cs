using UnityEngine;

public class switchFlipper : MonoBehaviour {


	public Transform runners;
	public Transform blueRunners;
	public Transform redRunners;
	
	public Transform[] redObjectActivates;
	public Transform[] blueObjectActivates;
	
	public bool isRed = true;
	
	public Material blueMat;
	public Material redMat;
	public Material greyMat;
	
	// Use this for initialization
	void Start () 
	{
		// Only red is applied at start; a switch that starts blue leaves its objects as placed in
		// the scene.
		if (isRed)
		{
			setRedActivate();
		}
	}
	
	//If its red rather then blue the code just handles it
	void switchPolarity()
	{ 
		if (isRed)
		{
			setBlueActivate();
		}
		else
		{
			setRedActivate();
		}
	}
	
	void setRedActivate()
	{
		isRed = true;
	// Turn on Red's items
		foreach(Transform newItem in redObjectActivates)
		{
			// Items without animateToTarget are skipped.
			if (newItem.GetComponent<animateToTarget>())
			{
				newItem.GetComponent<animateToTarget>().animateToTheTarget();
			}
		}	
	//Shift Blue objects to there off positions
		foreach(Transform newItem in blueObjectActivates)
		{
			if (newItem.GetComponent<animateToTarget>())
			{
				newItem.GetComponent<animateToTarget>().animateReverse();
			}
		}
		
		// Iterating a Transform visits its direct children. Shared tracks and the active colour's
		// own tracks take the active colour, and the other colour's tracks go grey.
		foreach(Transform newItem in runners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = redMat;
			}
		}	
		foreach(Transform newItem in redRunners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = redMat;
			}
		}	
		foreach(Transform newItem in blueRunners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = greyMat;
			}
		}	
	}
	
	void setBlueActivate()
	{
		isRed = false;
	//Turn on the Blue Objects
		foreach(Transform newItem in blueObjectActivates)
		{
			if (newItem.GetComponent<animateToTarget>())
			{
				newItem.GetComponent<animateToTarget>().animateToTheTarget();
			}
		}	
		
	//Shift Red objects to there off positions
		foreach(Transform newItem in redObjectActivates)
		{
			if (newItem.GetComponent<animateToTarget>())
			{
				newItem.GetComponent<animateToTarget>().animateReverse();
			}
		}
		
		foreach(Transform newItem in runners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = blueMat;
			}
		}
		foreach(Transform newItem in blueRunners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = blueMat;
			}
		}
			
		foreach(Transform newItem in redRunners)
		{
			if (newItem.renderer.material)
			{
				newItem.renderer.material = greyMat;
			}
		}	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
