using UnityEngine;
using System.Collections;
using System;

public class CL_FPSController : MonoBehaviour
{

	//Make sure the built in Character Controller Component is attached to the game object that you attach this script
	//The player prefab has a module that sucks up input on the PS3 controller so we can drive the motor
	//On the motor is this script:  CL_FPSController - Send player inputs to motor

	//Make sure you tag a game object (either the axisOnToggle) the Verbose 2D GUI label that indicates if y inversion is on
	//I.E. ON / OFF
	//Also tag game object axisOnToggleP2 which indicates itversion for P2 is on or off

	//Make sure player has CL_HUDmanager attached to it

	//Make sure that you tag 2 game object Labels with playerVis1 and playerVis2 (the two visual representations of red and blue polarity)

	private const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1;

	//axis on or off toggle
	public bool singlePlayer;
	public bool lockCursor;

	public bool forceVRMode;
	public GameObject VRObject;
	public GameObject VRController;
	public bool VRmode;


	public bool forceUseP1Controller;
	public bool player2 = false;
	public bool p1Jumping = false;
	public bool p2Jumping = false;
	public bool polarityLocked;
	public bool freezePlayerOn;
	public Transform p1VisualController;
	public Transform p2VisualController;
	public bool player1Controller;
	public bool player2Controller;
	public bool pcController = false;
	public bool forcePC;
	public bool forceSprint;
	m_gameManager gameManager;

	public bool canPause = true;

	//joysticks
	public GameObject leftJoyStickGO;
	public GameObject rightJoyStickGO;

	//wire up a drag object script into this script if you want the axle or the player to be able to pick up objects
	public dragObjectCL dragObject_CL;

	//refrence to VP_FPSCAmera
	//To get mouse look you need to dble click the game object space simulator, and in the gameplay drop down pick Use Mouse
	//So you'll need to go in and uncheck Use mouse on script VP_FPSCamera
	public vp_FPSCamera_polarity m_FPSCamera_polarity;

	//virtual controls
	public Joystick virtualLeftJoystick;
	public Joystick virtualRightJoystick;

	public bool player1 = true;


	public float virtualStickDeadZone = .3f;

	public bool virtualControls;


	CharacterMotor motor;
	CharacterController controller;

	public bool canJump = true;

	//GUI LAbels on for axisControl
	public UILabel axisOnToggle;
	public UILabel axisOnToggleP2;

	//whether we invert the Y axis on the ends
	public bool invertYAxis;


	//see if plyaer is using an Ouya console
	public bool console;


	//deadzone we want to apply to Ouya input axis
	public float deadZone = .25f;
	//x y axis coordiantes
	public float xAxis;
	public float yAxis;

	//coordinates to pass to the player motor
	public Vector2 result;

	//holder for Vector3 direction for the motor
	Vector3 directionVector;

	//navstate store
	string navState;

	//refrence to HUDManager and polarity juse
	public CL_HUDManager HUDManager;

	public bool canDecidePause = true;

	//red or blue polarity
	public bool redPolarity = true;
	//polarity UX
	public UISprite polarityIndicator;
	public UISprite polarityIndicator2;

	//Initial players grav
	public float initPlayerGravity;

	public bool disablePlayer;

	public bool isWalking;
	public bool isSprinting;
	public bool isGrounded;
	public bool isMoving;

	public bool isPlayingSprintSound;
	public bool isPlayingFootSteps;
	public bool inAir;

	public bool tutorialJumpStop;

	public bool sfxForceEnabled = true;

	public UILabel debugLabel;

	public bool doSprint;

	public bool startBlue;

	//polarity inversion light
	public Light inverterLight;

	//invert controller sticks
	public bool sticksInverted;

	public bool canInvertPolarity = true;

	/// <summary>
	/// Keeps the camera's controller flags in step with this controller's flags; change them
	/// together.
	/// </summary>
	public void setPlayer1Controller()
	{
		player1Controller = true;
		player2Controller = false;
		m_FPSCamera_polarity.isPlayer1Controller = true;
		m_FPSCamera_polarity.isPlayer2Controller = false;
	}

	public void setPlayer2Controller()
	{
		player1Controller = false;
		player2Controller = true;
		m_FPSCamera_polarity.isPlayer1Controller = false;
		m_FPSCamera_polarity.isPlayer2Controller = true;
	}

	/// <summary>
	/// Also sets forcePC, which stops a saved console preference from being applied if Start checks
	/// it afterwards.
	/// </summary>
	public void setPCPlayer()
	{
		m_FPSCamera_polarity.isPCController = true;
		m_FPSCamera_polarity.useController = false;
		pcController = true;
		forcePC = true;
		player1Controller = false;
		player2Controller = false;
		m_FPSCamera_polarity.isPlayer1Controller = false;
		m_FPSCamera_polarity.isPlayer2Controller = false;
	}

	void Start()
	{
		//VP FPS CAMERA script
		m_FPSCamera_polarity = transform.FindChild("Main Camera").GetComponent<vp_FPSCamera_polarity>();
		if(forceUseP1Controller)
			setPlayer1Controller();

		//grab the GUI Label that tells what Axis inversion settings are
		if(GameObject.FindGameObjectWithTag("axisOnToggle"))
		{
			axisOnToggle = GameObject.FindGameObjectWithTag("axisOnToggle").GetComponent<UILabel>();
		}
		if(GameObject.FindGameObjectWithTag("axisOnToggleP2"))
		{
			axisOnToggleP2 = GameObject.FindGameObjectWithTag("axisOnToggleP2").GetComponent<UILabel>();
		}

		//check for virtual sticks

		if(platformData.isTouchStatic)
		{
			virtualControls = true;
		}
		else
		{
			virtualControls = false;
		}
		//reaches into FPS_Input component to drive the virtual sticks
		Invoke("dealWithVSticks", 0.1f);

		initPlayerGravity = GetComponent<CharacterMotor>().movement.gravity;

		//grab the CL_HUDManager so we can tell it to pause
		HUDManager = GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>();
		gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();
		//character motor
		motor = GetComponent<CharacterMotor>();
		//character controller
		controller = GetComponent<CharacterController>();

		//grab the player visual obj so we can tell it to change when we invert polarity
		if(GameObject.FindGameObjectWithTag("playerVis1"))
			p1VisualController = GameObject.FindGameObjectWithTag("playerVis1").transform;
		if(GameObject.FindGameObjectWithTag("playerVis2"))
			p2VisualController = GameObject.FindGameObjectWithTag("playerVis2").transform;


		if(player1)
		{
			//grab the polairity UI indicator (the little asset on the bottom right
			this.polarityIndicator = GameObject.FindGameObjectWithTag("playerPolarityHUD").GetComponent<UISprite>();
		}
		else if(player2)
		{
			//grab the polairity UI indicator (the little asset on the bottom right
			this.polarityIndicator = GameObject.FindGameObjectWithTag("playerPolarityHUD2").GetComponent<UISprite>();
		}

		if(player1Controller)
		{
			m_FPSCamera_polarity.isPlayer1Controller = true;
			m_FPSCamera_polarity.isPlayer2Controller = false;
		}
		else if(player2Controller)
		{
			m_FPSCamera_polarity.isPlayer1Controller = false;
			m_FPSCamera_polarity.isPlayer2Controller = true;
		}
		else if(pcController)
		{
			m_FPSCamera_polarity.isPCController = true;
		}

		//LOAD USER PREFERENCES (SET IN THE OPTIONS MENU)
		// if console is set to True - see if our last save UserData says the user played on a console (which sets console to 5 in GM)
		//if so, set console true.
		if(PlayerPrefs.GetInt("console")==5&&!forcePC)
			setUsingConsole();

		//if starts blue Serilaize Field (some levels)
		if(startBlue)
		{
			// Needs inverterLight assigned. It must run after the polarity indicator and visual
			// controller lookups above, or those would miss the colour change.
			swapToBlue();
		}
		else
		{
			swapToRed();
		}

		//check if it's a console
		if(platformData.isConsoleStatic)
		{
			setUsingConsole();
		}

		//Invoke dealing with inverts or we get a race condition with GM.
		Invoke("dealWithPlayerInverts", 1f);

		//VR MODDDDE
		if(forceVRMode)
			setVRMode();

		//if singlePlayer level, use saved player prefs for control mode selection
		if(singlePlayer)
		{
			if(PlayerPrefs.GetInt("controllerMode")==1)
			{
				setPlayer1Controller();
			}
			else
			{
				setPCPlayer();
			}
		}
	}

	public void setVRMode()
	{
		VRController.gameObject.SetActive(true);
		VRmode = true;
		dragObject_CL.setVRMode();

	}

	//If PlayerPrefs say we invert the axis, then set it
	//console
	void dealWithPlayerInverts()
	{
		if(PlayerPrefs.GetInt("invertY")==5&&player1)
		{
			setInvertAxis();
		}		if(PlayerPrefs.GetInt("invertYP2")==5&&player2)
		{
			setInvertAxisP2();
		}

		if(PlayerPrefs.GetInt("controllerMode")==1)
		{
			lockCursor = true;
		}
		// Swaps to the right stick for movement in getOuyaAxisInput.
		if(PlayerPrefs.GetInt("sticksInverted")==5)
			setFlipSticks();
	}

	//tutorial stuff
	public void freezePlayer()
	{
		// Sent as required messages, so a component on this object must handle stopPlayer and
		// killComp.
		freezePlayerOn = true;
		gameObject.SendMessage("stopPlayer");
		gameObject.SendMessage("killComp");

	}



	public void setFlipSticks()
	{
		sticksInverted = true;
	}

	public void toggleSprint()
	{
		if(forceSprint)
		{
			forceSprint = false;
		}
		else
		if(!forceSprint)
		{
			forceSprint = true;
		}
	}


	//virtual sticks assigning
	public void dealWithVSticks()
	{
		//if the FPS Controller has been told to expect virtual stick input (IE Android Build set it to True
		findVirtualSticks();
		// Always hide both sticks first, so they end up active only when virtualControls is true.
		disableVirtualSticks();
		if(virtualControls)
		{
			enableVirtualSticks();

		}
	}

	//FInd the virtual sticks for android (not implemented on this build yet)
	public void findVirtualSticks()
	{
		leftJoyStickGO = GameObject.FindGameObjectWithTag("v_leftStick");
		rightJoyStickGO = GameObject.FindGameObjectWithTag("v_rightStick");
		//these are cached scripts on each of the left and right sticks, we never need them for ouya, nor do we need them for this PS3 build
		virtualLeftJoystick = leftJoyStickGO.GetComponent<Joystick>();
		virtualRightJoystick = rightJoyStickGO.GetComponent<Joystick>();
	}
	//disable android playerstart virtual sticks
	public void disableVirtualSticks()
	{
		leftJoyStickGO.SetActive(false);
		rightJoyStickGO.SetActive(false);
	}
	//enable android phone started virtual sticks
	public void enableVirtualSticks()
	{
		leftJoyStickGO.SetActive(true);
		rightJoyStickGO.SetActive(true);
	}

	//pick up objects button hit - forward this to the drag object script
	public void v_pickUpButtonPressed()
	{
		dragObject_CL.pickUpButtonPressed();
	}
	//Invert button hit
	public void v_invertButtonPressed()
	{
		invertPolarity();
	}

	//handling axis invert stuff I need to consolidate
	//to set the axis to invert
	// I need to make sure prefs get set in global manager too
	public void setInvertAxis()
	{
		invertYAxis = true;
		if(axisOnToggle)
		axisOnToggle.text = "ON";
		// Stored as 5 for on, matching the checks in Start and dealWithPlayerInverts.
		PlayerPrefs.SetInt("invertY", 5);
		PlayerPrefs.Save();
	}
	//set it to not invert
	public void unSetInvertAxis()
	{
		invertYAxis = false;
		if(axisOnToggle)
		axisOnToggle.text = "OFF";
		PlayerPrefs.SetInt("invertY", 0);
		PlayerPrefs.Save();
	}
	//to set the axis to invert
	// I need to make sure prefs get set in global manager too
	public void setInvertAxisP2()
	{
		invertYAxis = true;
		if(axisOnToggleP2)
		axisOnToggleP2.text = "ON";
		PlayerPrefs.SetInt("invertYP2", 5);
		PlayerPrefs.Save();
	}
	//set it to not invert
	public void unSetInvertAxisP2()
	{
		invertYAxis = false;
		if(axisOnToggleP2)
		axisOnToggleP2.text = "OFF";
		PlayerPrefs.SetInt("invertYP2", 0);
		PlayerPrefs.Save();
	}

	//toggle function that gets sent back to us by the GUI
	public void toggleInvertAxis()
	{
		if(player1)
		{
			UnityEngine.Debug.Log("Called toggle");
			if(invertYAxis)
			{
				unSetInvertAxis();
			}
			else
			{
				setInvertAxis();
			}
		}

	}public void toggleInvertAxisP2()
	{
		if(player2)
		{
			UnityEngine.Debug.Log("Called toggle");
			if(invertYAxis)
			{
				unSetInvertAxisP2();
			}
			else
			{
				setInvertAxisP2();
			}
		}

	}

	void reEnableInvert()
	{
		canInvertPolarity = true;
	}
	//Set to blue
	void invertPolarity()
	{
		// While polarityLocked is set, presses are ignored and no sound plays.
		if(!polarityLocked)
		{
			AudioController.Play("UI GoBack");

			// Both branches also set redPolarity inside the swap methods, so the assignments here
			// repeat that state.
			if(redPolarity)
			{
				swapToBlue();
				redPolarity = false;
			}
			else
			{
				swapToRed();
				redPolarity = true;
			}

		}
	}

	//Ouya Input

	public float GetAxis(String ouyaMapping, OuyaSDK.OuyaPlayer player ) {
		string hardwareMapping = string.Empty;
		switch( ouyaMapping ) {
		case "LX":
			// Unlike GetKeyCode, the axis name uses the player enum value without subtracting one.
			hardwareMapping = string.Format( "Joy{0} Axis 1", (int)player );
			break;
		case "LY":
			hardwareMapping = string.Format( "Joy{0} Axis 2", (int)player );
			break;
		case "RX":
			hardwareMapping = string.Format( "Joy{0} Axis 3", (int)player );
			break;
		case "RY":
			hardwareMapping = string.Format( "Joy{0} Axis 4", (int)player );
			break;
		case "LT":
			hardwareMapping = string.Format( "Joy{0} Axis 9", (int)player );
			break;
		case "RT":
			hardwareMapping = string.Format( "Joy{0} Axis 10", (int)player );
			break;
		default:
			return 0;
		}
		return Input.GetAxis( hardwareMapping );
	}

	public void checkVirtualControls()
	{

	}

	//in Tutorial mode - I jump over the picture and take player c ontrol by pressing down on R1
	public void proceedTutorial()
	{
		if(gameManager.tutorialMode)
		{
			gameManager.finishedTutorial();
		}
	}


	public void v_pausePressed()
	{
	}



	public void checkOuyaInput()
	{
		motor.sprinting = doSprint;
		if(OuyaExampleCommon.GetButtonUp( OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.player1))
		{
			proceedTutorial();
		}
		else
		{
			motor.inputJump = false;
		}
		if(OuyaExampleCommon.GetButtonUp( OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.player1))
		{
			canJump = true;
		}
		//set sprint
		if(OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_LB, OuyaSDK.OuyaPlayer.player1))
		{
			doSprint = true;
		}
		//unSet Sprint
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_LB	, OuyaSDK.OuyaPlayer.player1))
		{
			doSprint = false;
		}
		//ouya invert input
		if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_Y, OuyaSDK.OuyaPlayer.player1))
		{
			// One invert per press: the flag is cleared here and re-armed only when Y is released
			// below.
			if(canInvertPolarity)
			{
				invertPolarity();
				canInvertPolarity = false;
			}
		}

		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_Y, OuyaSDK.OuyaPlayer.player1))
		{
			canInvertPolarity = true;
		}
	}



	/**
	 * Tool to construct KeyCode.
	 */
	public string GetKeyCode( OuyaSDK.OuyaPlayer player, int buttonNum ) {
		switch( player ) {
		case OuyaSDK.OuyaPlayer.player1:
			return string.Format( "JoystickButton{0}", buttonNum );
		case OuyaSDK.OuyaPlayer.player2:
		case OuyaSDK.OuyaPlayer.player3:
		case OuyaSDK.OuyaPlayer.player4:
		case OuyaSDK.OuyaPlayer.player5:
		case OuyaSDK.OuyaPlayer.player6:
		case OuyaSDK.OuyaPlayer.player7:
		case OuyaSDK.OuyaPlayer.player8:
			// player1 maps to the unnumbered JoystickButtonN name. Later players use their enum
			// value minus one, so player2 gives Joystick1ButtonN.
			return string.Format( "Joystick{0}Button{1}", (int)player - 1, buttonNum );
		}
		return string.Empty;
	}
	/**
	 * Returns true during the frame the user pressed the given mouse button.
	 */
	private bool GetButton( OuyaSDK.OuyaPlayer player, int buttonNum ) {
		string keyCode = GetKeyCode( player, buttonNum );
		if( string.IsNullOrEmpty( keyCode ) ) {
			return false;
		}
		// Enum.Parse throws if the built name is not a KeyCode member. An empty name is
		// filtered out above.
		return Input.GetKeyDown( (KeyCode)Enum.Parse( typeof(KeyCode), keyCode ) );
	}
	/**
	 * Returns true during the frame the user pressed the given key.
	 */
	public bool GetButton( OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode ) {
		switch( keyCode ) {
		case OuyaSDK.KeyEnum.BUTTON_LB:
			return GetButton( player, 4 );
		case OuyaSDK.KeyEnum.BUTTON_RB:
			return GetButton( player, 5 );
		case OuyaSDK.KeyEnum.BUTTON_O:
			return GetButton( player, 0 );
		case OuyaSDK.KeyEnum.BUTTON_U:
			return GetButton( player, 1 );
		case OuyaSDK.KeyEnum.BUTTON_Y:
			return GetButton( player, 2 );
		case OuyaSDK.KeyEnum.BUTTON_A:
			return GetButton( player, 3 );
		case OuyaSDK.KeyEnum.BUTTON_L3:
			return GetButton( player, 6 );
		case OuyaSDK.KeyEnum.BUTTON_R3:
			return GetButton( player, 7 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
			return GetButton( player, 8 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
			return GetButton( player, 9 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
			return GetButton( player, 10 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
			return GetButton( player, 11 );
		case OuyaSDK.KeyEnum.BUTTON_LT:
			return GetButton( player, 12 );
		case OuyaSDK.KeyEnum.BUTTON_RT:
			return GetButton( player, 13 );
		default:
			return false;
		}
	}

	/**
	   * Returns true during the frame the user releases the given mouse button.
	   */
	private bool GetButtonUp( OuyaSDK.OuyaPlayer player, int buttonNum ) {
		string keyCode = GetKeyCode( player, buttonNum );
		if( string.IsNullOrEmpty( keyCode ) ) {
			return false;
		}
		return Input.GetKeyUp( (KeyCode)Enum.Parse( typeof(KeyCode), keyCode ) );
	}

	/**
	   * Returns true during the frame the user releases the given key.
	   */
	public bool GetButtonUp( OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode ) {
		switch( keyCode ) {
		case OuyaSDK.KeyEnum.BUTTON_LB:
			return GetButtonUp( player, 4 );
		case OuyaSDK.KeyEnum.BUTTON_RB:
			return GetButtonUp( player, 5 );
		case OuyaSDK.KeyEnum.BUTTON_O:
			return GetButtonUp( player, 0 );
		case OuyaSDK.KeyEnum.BUTTON_U:
			return GetButtonUp( player, 1 );
		case OuyaSDK.KeyEnum.BUTTON_Y:
			return GetButtonUp( player, 2 );
		case OuyaSDK.KeyEnum.BUTTON_A:
			return GetButtonUp( player, 3 );
		case OuyaSDK.KeyEnum.BUTTON_L3:
			return GetButtonUp( player, 6 );
		case OuyaSDK.KeyEnum.BUTTON_R3:
			return GetButtonUp( player, 7 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
			return GetButtonUp( player, 8 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
			return GetButtonUp( player, 9 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
			return GetButtonUp( player, 10 );
		case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
			return GetButtonUp( player, 11 );
		case OuyaSDK.KeyEnum.BUTTON_LT:
			return GetButtonUp( player, 12 );
		case OuyaSDK.KeyEnum.BUTTON_RT:
			return GetButtonUp( player, 13 );
		default:
			return false;
		}
	}
	//END OUYA INPUT

	void swapToBlue()
	{

		redPolarity = false;
		if(this.polarityIndicator)
		this.polarityIndicator.color = Color.blue;

		inverterLight.color = Color.blue;
		if(player1)
		{
			if(p1VisualController)
			{
				p1VisualController.BroadcastMessage("setVisualBlue", SendMessageOptions.DontRequireReceiver);
			}
		}else
		if(player2)
		{
			if(p2VisualController)
			{
				p2VisualController.BroadcastMessage("setVisualBlue", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void swapToRed()
	{
		redPolarity = true;
		if(this.polarityIndicator)
		this.polarityIndicator.color = Color.red;

		inverterLight.color = Color.red;
		if(player1)
		{
			if(p1VisualController)
			{
				p1VisualController.transform.BroadcastMessage("setVisualRed", SendMessageOptions.DontRequireReceiver);
			}
		}else
		if(player2)
		{
			if(p2VisualController)
			{
				p2VisualController.transform.BroadcastMessage("setVisualRed", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public void setZeroGravity()
	{
		disablePlayer = true;
	}

	public void setInitGravity()
	{
		disablePlayer = false;
	}
	//Jump button Pressed
	public void yButtonPressed()
	{
		UnityEngine.Debug.Log("Jump button Pressed");
		motor.inputJump = true;
		StartCoroutine("jumpFalse");
	}
	//we turn jump back off here (if we don't turn off it will get stuck in hover mode)
	IEnumerator jumpFalse()
	{
		// Jump input is held for a quarter second and then cleared so the motor does not keep
		// jumping.
		yield return new WaitForSeconds(.25f);
		motor.inputJump = false;
	}

	//R1 pressed
	public void rtButtonPressed()
	{
		motor.sprinting = true;
	}
	//R1 un pressed
	public void rtButtonUp()
	{
		motor.sprinting = false;
	}

	//if we're using virtual controls then set it true (at this point virtual controls are not implemented in this build and we just start them with no stick input
	//using the Ouya virtual controls
	public void setUsingConsole()
	{
		console = true;
		Camera.main.BroadcastMessage("setConsoleTrue", SendMessageOptions.DontRequireReceiver);
	}

	//Joystick input

	Vector2 convertRawJoystickCoordinates (float x, float y, float deadzoneRadius)
	{

		Vector2 joystickVector = new Vector2(x, y);
		bool inDeadzone = testIfRawCoordinatesAreInDeadzone(x, y, deadzoneRadius);
		if (inDeadzone)
		{
			joystickVector.x = 0f;
			joystickVector.y = 0f;
		}
		return joystickVector;
	}

	bool testIfRawCoordinatesAreInDeadzone (float x, float y, float radius)
	{
		// Search "circular clipping" for another formula if deadzone is rectangular.
		float distanceFromCenter = Mathf.Sqrt (x*x + y*y);
		// The whole vector is zeroed inside the radius and passed through unscaled outside it.
		// With radius 0.25, (0.1,0.2) is about 0.224 from centre and becomes zero, while (0.3,0)
		// passes as is.
		return distanceFromCenter < radius;
	}
	//END JOY STICKS

	void playFootSteps()
	{
		// Guard so the looping clip is not restarted every frame while already playing.
		if(!isPlayingFootSteps)
		{

			AudioController.Play("PlayerWalkLoop1",transform);
			isPlayingFootSteps  = true;
		}
	}

	void stopFootSteps()
	{
		AudioController.Stop("PlayerWalkLoop1");
		isPlayingFootSteps = false;


	}

	//PLAYER RUNNING SOUND

	void playSprintFootSteps()
	{
		if(!isPlayingSprintSound)
		{
			AudioController.Play("PlayerRunLoop1", transform);
			isPlayingSprintSound = true;
		}
	}
	void stopSprintFootSteps()
	{
		AudioController.Stop("PlayerRunLoop1");
		isPlayingSprintSound = false;
	}


	void playJumpAudio()
	{

		// No jump sound when the jump is pressed in mid-air.
		if(isGrounded)
		{
			AudioController.Play("PlayerJump1");
		}

	}

	//Footsteps

	void dealWithFootSteps()
	{

		if(!isMoving)
		{
			stopFootSteps();
			stopSprintFootSteps();
			isWalking = false;
		}if(!isGrounded)
		{
			stopFootSteps();
			stopSprintFootSteps();
			isWalking = false;
		}

		if(!isSprinting)
		{
			stopSprintFootSteps();
		}


		// Walking loop starts once; isWalking then stays true so it is not restarted each frame.
		if(isGrounded && !isWalking&&isMoving && !isSprinting)
		{
			playFootSteps();
			isWalking = true;
		}

		// Sprinting on the ground swaps the walk loop for the run loop.
		if(isGrounded  && isMoving&& isSprinting)
		{
			stopFootSteps();
			playSprintFootSteps();
			isWalking = false;
		}
		else
		if(isGrounded &&isWalking&&isMoving&&isSprinting)
		{
			stopFootSteps();
			playSprintFootSteps();
			isWalking = false;
		}
	}

	void playHitGround()
	{
		AudioController.Play("PlayerLand1");
	}


	public void forceStopSFX()
	{
		//stop sfx, and stop checking for more sfx till the level reloads
		stopFootSteps();
		stopSprintFootSteps();
		// Nothing in this class sets this back to true, so footsteps stay silent until the object
		// is recreated.
		sfxForceEnabled = false;
	}









	Vector3 getOuyaAxisInput()
	{
		Vector3 axisReturn = Vector3.zero;
		if(sticksInverted)
		{
			xAxis = OuyaExampleCommon.GetAxis( OuyaSDK.KeyEnum.AXIS_RSTICK_X, OuyaSDK.OuyaPlayer.player1);
			yAxis = OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_RSTICK_Y, OuyaSDK.OuyaPlayer.player1);
			// Y is negated before the deadzone test, so the sign flip does not affect which inputs
			// are zeroed.
			yAxis = -yAxis;
		}
		else
		{
			xAxis = OuyaExampleCommon.GetAxis( OuyaSDK.KeyEnum.AXIS_LSTICK_X, OuyaSDK.OuyaPlayer.player1);
			yAxis = OuyaExampleCommon.GetAxis(OuyaSDK.KeyEnum.AXIS_LSTICK_Y, OuyaSDK.OuyaPlayer.player1);
			yAxis = -yAxis;
		}

		//deadzone code for stick flicking bug
		result = convertRawJoystickCoordinates(xAxis, yAxis, deadZone);

		// Apply character movement
		axisReturn = new Vector3(result.x, 0, result.y);
		if(!console)
		{
			// Any nonzero raw stick value switches to console mode. Nothing in this class sets
			// console back to false.
			if(xAxis!= 0||yAxis!= 0)
			{
				setUsingConsole();
			}
		}

		return axisReturn;
	}

	Vector3 getVirtualAxisInput()
	{
		Vector3 axisReturn = Vector3.zero;

		if(virtualLeftJoystick)
		{
			axisReturn = new Vector3(virtualLeftJoystick.position.x,0,virtualLeftJoystick.position.y);
		}
		return axisReturn;
	}

	Vector3 getControllerAxisInput()
	{
		Vector3 axisReturn = Vector3.zero;
		if(player1Controller)
		{
			axisReturn = new Vector3(Input.GetAxisRaw("P1HorizontalControllerX"),0,Input.GetAxisRaw("P1HorizontalControllerY"));
		}
		else
		{
			axisReturn = new Vector3(Input.GetAxisRaw("P2HorizontalControllerX"),0,Input.GetAxisRaw("P2HorizontalControllerY"));
		}
		return axisReturn;
	}

	void dealWithInvertPolarity()
	{
		if(pcController)
		{
			if(Input.GetButtonDown("PC_Invert"))
				invertPolarity();
		}
		else
		if(player1Controller)
		{
			if(Input.GetButtonDown("P1Invert"))
				invertPolarity();
		}
		else
		if(player2Controller)
		{
			if(Input.GetButtonDown("P2Invert"))
				invertPolarity();
		}
	}
	void dealWithPickupInput()
	{
		if(player1Controller)
		{
			if(Input.GetButtonDown("P1PickUp"))
				v_pickUpButtonPressed();
		}
		else
		if(player2Controller)
		{
			if(Input.GetButtonDown("P2PickUp"))
				v_pickUpButtonPressed();
		}
		else
		{
			if(Input.GetButtonDown("PC_Pickup"))
				v_pickUpButtonPressed();
		}
	}

	void dealWithDropInput()
	{
		// Drop is ignored during the tutorial. The same drop buttons instead advance the tutorial
		// in dealWithJumping.
		if(!gameManager.tutorialMode)
		{
			if(player1Controller)
			{
				if(Input.GetButtonDown("P1_Drop"))
					dragObject_CL.dropPressed();
			}
			else
			if(player2Controller)
			{
				if(Input.GetButtonDown("P2_Drop"))
					dragObject_CL.dropPressed();
			}
			else
				if(Input.GetButtonDown("PC_Drop"))
					dragObject_CL.dropPressed();
		}
	}

	void dealWithPauseInput()
	{
		if(player1Controller)
		{
			// Pause fires on button release, not on press.
			if(Input.GetButtonUp("P1_Pause"))
				pauseFPS();
		}
		else
		if(player2Controller)
		{
			if(Input.GetButtonUp("P2_Pause"))
				pauseFPS();
		}
		else
		{
			if(Input.GetButtonUp("PC_Pause"))
				pauseFPS();
		}
	}

	void pauseFPS()
	{
		HUDManager.decidePause();
	}

	void allowPause()
	{
		canPause = true;
	}

	void applyMovementDirection(Vector3 direction)
	{
		if(!freezePlayerOn)
		{
			//THIS IS THE SHIT THAT MAKES YOU MOVE CL

			if (directionVector != Vector3.zero)
			{
				// Get the length of the directon vector and then normalize it
				// Dividing by the length is cheaper than normalizing when we already have the length anyway
				float directionLength = directionVector.magnitude;
				// Normalise, clamp the length to 1, then square it. Example: (3,0,4) has length 5,
				// becomes (0.6,0,0.8), and keeps length 1. A half-pushed stick (0.3,0,0.4) has
				// length 0.5; squared that is 0.25, giving (0.15,0,0.2).
				directionVector = directionVector / directionLength;

				// Make sure the length is no bigger than 1
				directionLength = Mathf.Min (1, directionLength);

				// Make the input vector more sensitive towards the extremes and less sensitive in the middle
				// This makes it easier to control slow speeds when using analog sticks
				directionLength = directionLength * directionLength;

				// Multiply the normalized direction vector by the modified length
				directionVector = directionVector * directionLength;
			}

			// Apply the direction to the CharacterMotor
			if(VRmode)
			{
				// In VR, movement follows the VR object's facing instead of this body's rotation.
				motor.inputMoveDirection = VRObject.transform.rotation * directionVector;
			}
			else
			{
				motor.inputMoveDirection = transform.rotation * directionVector;
			}
			//
			if(motor.inputMoveDirection != Vector3.zero)
			{
				isMoving = true;
			}
			else
			{
				isMoving = false;
			}



			if(motor.sprinting)
			{
				isSprinting = true;
			}
			else
			{
				isSprinting = false;
			}
			if(sfxForceEnabled)
			{
				dealWithFootSteps();
			}
		}
	}

	void dealWithJumping()
	{
		p1Jumping = Input.GetButtonDown("P1_Jump");
		p2Jumping = Input.GetButtonDown("P2_Jump");

		// This if has no braces, so it guards the entire controller/PC chain below. Console and
		// virtual-stick players never jump through here.
		if(!console&&!virtualControls)

			if(player1Controller)
			{
				motor.inputJump = p1Jumping;
				if(p1Jumping)
				{
					playJumpAudio();
				}
				if(Input.GetButtonDown("P1_Sprint"))
				{
					toggleSprint();
				}
				if(Input.GetButtonDown("P1_Drop"))
				{
					proceedTutorial();
				}
			}
			else
			if(player2Controller)
			{
				motor.inputJump = p2Jumping;
				if(p2Jumping)
				{
					playJumpAudio();
				}
				if(Input.GetButtonDown("P2_Sprint"))
				{
					toggleSprint();
				}
				if(Input.GetButtonDown("P2_Drop"))
				{
					proceedTutorial();
				}
			}
			else//PC controls
			{
				motor.inputJump = Input.GetButtonDown("PC_Jump");
				if(Input.GetButtonDown("PC_Jump"))
				{
					playJumpAudio();
				}
				if(Input.GetButtonDown("PC_Drop"))
				{
					proceedTutorial();
				}
				if(Input.GetKeyDown(KeyCode.Return))
				{
					proceedTutorial();
				}
			}
	}




	/// <summary>
	/// Per-frame order matters: movement, then pickup, drop, pause and invert, then sprint sources,
	/// then jumping. Later sprint writes override earlier ones.
	/// </summary>
	void Update()
	{
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_RT, OuyaSDK.OuyaPlayer.player1))
		{
			UnityEngine.Debug.Log ("currentTotalData " + gameManager.currentTotalData);
		}
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.BUTTON_LT, OuyaSDK.OuyaPlayer.player1))
		{
			UnityEngine.Debug.Log ("totalFragmentsCollected " + gameManager.totalFragmentsCollected);
		}
		if(lockCursor)
			Screen.lockCursor = true;

		// Get the input vector from kayboard or analog stick
		directionVector = Vector3.zero;
		// Input sources are exclusive, in priority order: virtual sticks, then console stick, then
		// named controller axes, then PC keys. If none applies, the vector stays zero.
		if(virtualControls)
		{
			directionVector = getVirtualAxisInput();
		}
		else
		//PS3 / OUYA Joystrick controls
		if(console)
		{
			directionVector = getOuyaAxisInput();
		}
		else
		if(player1Controller || player2Controller)
		{
			//get controller input
			directionVector = getControllerAxisInput();
		}
		else
		if(pcController)
		{
			directionVector = new Vector3(Input.GetAxisRaw("Horizontal"),0,Input.GetAxisRaw("Vertical"));
		}


		// Apply the direction to the CharacterMotor
		applyMovementDirection(directionVector);

		//handle player stuff
		if(!isGrounded)
		{
			inAir = true;
		}

		// inAir latches while airborne, so the landing sound plays once on the first grounded
		// frame rather than every frame.
		if(isGrounded&&inAir)
		{
			playHitGround();
			inAir = false;
		}


		dealWithPickupInput();
		dealWithDropInput();
		dealWithPauseInput();
		dealWithInvertPolarity();

		//hold down shift or pc_sprint to have the player sprint
		if(platformData.isPCStatic&&!platformData.isControllerModeStatic)
		{
			if(Input.GetKey(KeyCode.LeftShift))
			{
				doSprint = true;
			}
			else
			{
				doSprint = false;
			}
		}

		if(!console)
		{
			if(Input.GetKey(KeyCode.LeftShift))
			{
				motor.sprinting = true;
			}
			else
			{
				motor.sprinting = false;
			}

			if(Input.GetKeyDown(KeyCode.Return)&&gameManager.tutorialMode)
				gameManager.finishedTutorial();
		}
		// Read after applyMovementDirection and the landing check, so footstep and landing logic
		// this frame use last frame's grounded value.
		isGrounded = motor.grounded;
		//
		if(console || platformData.isPCStatic)
		{
			// checkOuyaInput writes motor.sprinting = doSprint. On PC this replaces the LeftShift
			// result set just above with the doSprint value computed at the isPCStatic check.
			if(!virtualControls)
				checkOuyaInput();
		}
		//
		if(virtualControls)
			checkVirtualControls();

		dealWithJumping();

		// This runs last, so a toggled sprint stays on whatever the shift key or gamepad sprint
		// button did earlier in the frame.
		if(forceSprint)
		{
			motor.sprinting = true;
		}

	}

}
