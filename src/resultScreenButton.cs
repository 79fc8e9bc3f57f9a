/*
 * Result-screen button that finds the result manager by tag, then on trigger sends detatchAll and
 * loads a level.
 */
using UnityEngine;

public class resultScreenButton : CL_GUIButton {

	public bool isContinueButton;
	public bool isRestartButton;

	public resultManager resultManager;


	public override void init(){
		resultManager = GameObject.FindGameObjectWithTag("resultManager").GetComponent<resultManager>();
	}


	
	public override void trigger() {
		target.SendMessage ("detatchAll");
		if (isContinueButton == true){
			// Levels load by build index: a previousLevelNo of 4 loads 5 to continue and 4 to
			// restart. Continue wins when both flags are set.
			Application.LoadLevel (resultManager.previousLevelNo+1);
		} else if (isRestartButton == true){
			Application.LoadLevel (resultManager.previousLevelNo);
		}

	}
	




	// Update is called once per frame
	void Update () {
	
	}
}
