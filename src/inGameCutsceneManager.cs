using UnityEngine;
/// <summary>
/// Empty cutscene component; Start and Update do nothing.
/// </summary>
public class inGameCutsceneManager : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
