using UnityEngine;
using static OuyaSDK;

/// <summary>
/// Pause menu driven by keyboard when isPC is set; freezes time and moves a highlight between
/// linked buttons.
/// </summary>
public class pauseMenuManager : MonoBehaviour {

	// old 
	private const OuyaPlayer player = OuyaPlayer.player1;
	private KeyEnum m_keyEnum = KeyEnum.INVALID;


	public bool isPaused;
	public bool isPC; // dictates if it takes pc input or ouya
	public bool isActive; // dictates if input is valid so when triggered it doesnt open again and isnt checking
	public GameObject initButton; // first button selected when script is initialised: how it knows where to go
	public CL_GUIButton currentButton;// current button highlighted
	public Transform root; // gameobject at the root of the hierarchy

	public string mainMenuName = "main_menu";



	// Use this for initialization
	void Start () {

		// The root lookup stays unset when no object is tagged, and detatchAll would then throw.
		if(GameObject.FindGameObjectWithTag("_root")){
			root = GameObject.FindGameObjectWithTag("_root").transform;
		}
	

		// initButton must carry a CL_GUIButton, since highlighting starts from it.
		setCurrentButton(initButton);
		// Starts unpaused with time at normal speed, but isActive is left as set in the inspector.
		unPause();
	}


	public void detatchAll() {

		// Sent down the whole hierarchy before a level load so listeners can let go of the objects
		// they hold.
		root.BroadcastMessage("detatch", SendMessageOptions.DontRequireReceiver);
	}

	public void detatch(){

	}


	/// <summary>
	/// isActive is the paused flag for input; isPaused is never changed here.
	/// </summary>
	public void decideAction(){
		if (isActive == true) {
			unPause();
			isActive = false;
		} else {
			pause();
			isActive = true;
		}
	}


	// a call to hide all buttons on the pause menu
	public void hidePauseOptions(){
		
		// No DontRequireReceiver here, so Unity logs an error when no child handles these
		// messages.
		gameObject.BroadcastMessage ("hide");
		gameObject.BroadcastMessage ("youAreNotHighlight");
	}


	// show the buttons of the pause menu
	public void unHidePauseOptions(){
		gameObject.BroadcastMessage ("unHide");
	}


	// set the current button so we can navigate the menu

	void setCurrentButton(GameObject a){
		// Clears the old highlight first so only one button is lit.
		if (currentButton) {
			currentButton.youAreNotHighlight();
		}
		currentButton = a.GetComponent<CL_GUIButton>();
		currentButton.youAreHighlight ();
	}



	void activateCurrentButton(){
		if (isActive == true) {
			currentButton.SendMessage ("youArePressed", SendMessageOptions.DontRequireReceiver);
			// Pressing any button also resumes the game and closes the menu for input.
			unPause();
			isActive = false;
		}
	}


	// pause the game
	// shows pause menu
	
	public void pause(){

		unHidePauseOptions();
		// Near zero rather than zero, so time-scaled code still advances very slightly.
		Time.timeScale = 0.0001f;
		currentButton.youAreHighlight();
	}
	
	
	// unpause the game
	// hides pause menu
	
	public void unPause(){

		hidePauseOptions();
		Time.timeScale = 1;
	}



	// navigate the menu via input

	void moveDown(){
			if (isActive == true) {
					if (currentButton.downFromMe) {
									setCurrentButton (currentButton.downFromMe);
							}
			}

	}


	void moveUp(){
			if (isActive == true) {
					if (currentButton.upFromMe) {
									setCurrentButton (currentButton.upFromMe);
							}
			}
	}





	// button functions reference from here. ie: resume, level select, restart level etc


	public void resumeGame(){
		unPause();
	}

	public void restartLevel(){
		detatchAll();
		Application.LoadLevel(Application.loadedLevel);

	}

	public void quitToMainMenu(){
		detatchAll();
		Application.LoadLevel(mainMenuName);
	}




	public void checkPCInput(){
		if(Input.GetKeyDown(KeyCode.P)){
			decideAction();
		}
		// Menu keys only act while the menu is open.
		if(Input.GetKeyDown(KeyCode.Return) && isActive == true){
			activateCurrentButton();
		}
		if(Input.GetKeyDown(KeyCode.DownArrow) && isActive == true){
			moveDown();
		}
		if(Input.GetKeyDown(KeyCode.UpArrow) && isActive == true){
			moveUp();
		}
	}




	// Update is called once per frame
	public void Update () {



		if (isPC == true) {
						checkPCInput();
				}
	}
}
