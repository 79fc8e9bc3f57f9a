using UnityEngine;
/// <summary>
/// Holds a resultManager reference set in the inspector; nothing here reads it.
/// </summary>
public class informResultManager : MonoBehaviour {
	public resultManager resultManager;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
