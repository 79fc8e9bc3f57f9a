using UnityEngine;

/// <summary>
/// Scales the object up only on platforms flagged as static touch; debugForce applies the same
/// scale anywhere.
/// </summary>
public class scaleOnTouch : MonoBehaviour {

	public bool debugForce;
	public float scaleAmount = 2;
	
	// Use this for initialization
	void Start ()
	{
		if (platformData.isTouchStatic)
		{
			adjustScale();
		}
		else if (debugForce)
		{
			adjustScale();
		}
	}
	
	void adjustScale()
	{
		transform.localScale = new Vector3(scaleAmount, scaleAmount, scaleAmount);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
