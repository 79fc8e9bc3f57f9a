/*
 * One second after Start, tells the level node manager to set up PC and controller handling, then
 * reads the connected joystick names. One or more names turns controller mode on, two or more also
 * enable double controllers, and none turns controller mode off.
 */
using UnityEngine;

public class controllerDetecter : MonoBehaviour {

	private string[] joystickNames;

	public bool controllerPresent;


	public levelNodeManager m_levelNodeManager;


	// Use this for initialization
	void Start () {
		Invoke("nowDoYourStuff", 1);
	}

	void nowDoYourStuff(){
		m_levelNodeManager.setPCAndController();
		joystickNames = Input.GetJoystickNames();

		if (joystickNames.Length > 0){
			controllerPresent = true;
			turnOnControllerMode();
			if (joystickNames.Length > 1){
				turnOnPadandPad();
			}
		} else {
			turnOffControllerMode();
			controllerPresent = false;
		}
	}


	void turnOnControllerMode(){

	m_levelNodeManager.setControllerModeOn ();

	}

	void turnOnPadandPad(){
		m_levelNodeManager.setDoubleControllers ();
	}

	void turnOffControllerMode(){
	m_levelNodeManager.setControllerModeOff ();
	}
	

	// Update is called once per frame
	void Update () {
	
	}
}
