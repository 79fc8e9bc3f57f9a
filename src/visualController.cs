using UnityEngine;

public class visualController : MonoBehaviour {

	public Material redMat;
	public Material blueMat;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Both setters do nothing on an object without a renderer; assigning material gives the
	/// renderer its own instance.
	/// </summary>
	public void setVisualRed()
	{
		if (renderer)
		{
			renderer.material = redMat;
		}
	}
	
	public void setVisualBlue()
	{
		if (renderer)
		{
			renderer.material = blueMat;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
