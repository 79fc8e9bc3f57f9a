using UnityEngine;

public class CL_LevelLoadButton : CL_GUIButton {
	public int levelToLoad =0;

	
	// Update is called once per frame
	void Update () 
	{

	}
	
	/// <summary>
	/// target must have a detatchAll receiver, otherwise SendMessage logs an error. levelToLoad is
	/// a build index.
	/// </summary>
	public override void trigger ()
	{
		target.SendMessage("detatchAll");
		Application.LoadLevel(levelToLoad);
	}
	
}
