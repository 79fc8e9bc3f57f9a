using UnityEngine;

/// <summary>
/// Holds inspector flags and references only; it has no behaviour.
/// </summary>
public class CL_CutsceneLine : MonoBehaviour {

	public bool lowLine;
	
	public bool leftLine;
	
	
	public bool HighLine;
	
	public GameObject mySprite;
	
	public GameObject extraLabel;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
