/*
 * Sets the chosen platformData flags at Start and loads levelToLoad one second later through
 * Invoke. It can only turn flags on, never off, and the static flags keep their values into the
 * loaded level.
 */
using UnityEngine;

public class overridePlatformData : MonoBehaviour {

public bool ov_isConsoleStatic = false;
public bool ov_isTouchStatic = false;
public bool ov_isPCStatic = false;
public bool ov_isControllerModeStatic = false;

public string levelToLoad = "";

	// Use this for initialization
	void Start () {
	
		if(ov_isConsoleStatic){
		platformData.isConsoleStatic = true;
		}
		
		if(ov_isTouchStatic){
		platformData.isTouchStatic = true;
		}
		
		if(ov_isPCStatic){
		platformData.isPCStatic = true;
		}
		
		if(ov_isControllerModeStatic){
		platformData.isControllerModeStatic = true;
		}
		
		Invoke("nowLoadLevel",1.0f);
		
	}
	private void nowLoadLevel(){
	Application.LoadLevel(levelToLoad);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
