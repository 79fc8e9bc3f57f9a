/*
 * Drives the front-end menu scene: the main menu, the options, reset, credits and read-me panels,
 * and a map of level nodes that a camera moves between. Start loads saved settings from
 * PlayerPrefs into fields and labels, builds the menu, and schedules delayed checks of progress
 * and achievements. Update polls the keyboard, named Unity input axes and OUYA buttons each frame.
 * A move on the map changes currentNode, and setNewTarget retargets the camera and calls
 * updateDetails, which caches currentNodeComp and picks the panel to show. The load methods later
 * read that cached component, and the data counters decide which levels open.
 */
using UnityEngine;

public class levelNodeManager : MonoBehaviour {
		/// <summary>
		/// Fixed player passed to every OuyaExampleCommon call in checkOuyaInput; the player
		/// parameters of GetAxis and the other OUYA helpers shadow it.
		/// </summary>
		const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1;
		
		
		public SteamStatsAndAchievements m_SteamStatsAndAchievements;

		public UILabel p1SensitvityLabel;
		public UILabel p2SensitvityLabel;

		public bool VRMode;
		public bool leftAnalogNeutral;
		public Transform coopInitNode;
		 public int levelNumCompletedToUnlockMe;
		 /// <summary>
		 /// Thresholds on the combined solo plus co-op data total for the three achievement tiers
		 /// in checkAchievements; each tier is tested on its own, so a total of 111 meets all
		 /// three.
		 /// </summary>
		 public int ach_low_data=30;
		 public int ach_med_data=60;
		 public int ach_all_data=111;

		 /// <summary>
		 /// Stick sensitivity for each player, changed in steps of 0.1 and written to PlayerPrefs
		 /// on every change; Start replaces these values with the saved ones.
		 /// </summary>
		 public float p1Sensitvity=1f;
		 public float p2Sensitvity=1f;

		 public GameObject expansionBuyLabel;
		 public Transform expansion1InitNode;
		 public bool expansion1Bought=false;
		 public GameObject nextLevelButton;
		 public GameObject prevLevelButton;
		 public bool doubleControllers;
		 public bool invertYAxis;
		 public bool invertYAxisP2;
		 public bool debugErase=false;
		 public bool dpadXNeutral=true;
		 public bool canMoveLeft=true;
		 public bool canMoveRight=true;
		 public bool canMoveUp=true;
		 public bool canMoveDown=true;
		 public bool canAButton= true;
		
		 public GameObject levelLockedPanel;
		 public GameObject coopLevelLockedPanel;
		
		 public GameObject buyFullGamePanel;
		 public GameObject buyExpansion1Panel;
		 public UILabel fragmentsNeeded;
		 /// <summary>
		 /// Running totals of collected data, raised by the IHaveData-style methods; numDataFound
		 /// and numCoopDataFound are compared against each node's dataReq, while
		 /// numDataFoundExpansion1 is only accumulated here.
		 /// </summary>
		 public int numDataFound;
		 public int numCoopDataFound;
		 public int numDataFoundExpansion1;
		 public Transform levelNodesParent;
		 public GameObject backButton;
		 /// <summary>
		 /// Node the map cursor is on. goToLevelSelect starts from currentNodeBackup, and
		 /// currentNodeComp caches the levelNode of currentNode as set by updateDetails.
		 /// </summary>
		 public Transform currentNode;
		 public Transform currentNodeBackup;
		 public levelNode currentNodeComp;
		 public frontEndCameraFollow FrontEndCamera;
		 public bool showingLevelSelect=false;
		 public GameObject levelSelectGUI;
		 public GameObject mainMenuGUI;
		 public Transform mainMenuNode;
		 public UILabel coopModeLabel;
		 public UILabel totalDataCollectedNumLabel;
		 public UILabel totalCoopDataCollectedNumLabel;
		 public UILabel levelName;
		 public UILabel bestTime;
		 public UILabel targetTime;
		 public UILabel glitchesResolved;
		 public UILabel sfxActive;
		 public UILabel musicActive;
		 public UILabel invertAxisLabel;
		 public UILabel invertAxisLabelP2;
		 public UILabel invertSticksLabel;
		 public UILabel invertSticksLabelP2;
		 public UILabel controllerModeLabel;
		 public UILabel VRModeLabel;
		 public UILabel fragmentsLabel;
		 public UILabel clearTimeLabel;
		 /// <summary>
		 /// True while the level map takes navigation input; checkInput and checkOuyaInput ignore
		 /// direction and confirm input while it is false, but back input works in any state.
		 /// </summary>
		 public bool isEnabled=false;
		 public bool showDetails=false;
		 public bool isInOptions=false; 
		 public bool sticksInverted;
		 public bool sticksInvertedP2;
		 public GameObject optionsPanel;
		 public GameObject resetDataPanel;
		 public GameObject readMePanel;
		 public GameObject creditsPanel;
		 public GameObject loadingPanel;
		 public Transform loadingPanelPos;
		 public CL_MenuHandler optionsHandler;
		 public CL_MenuHandler resetDataHandler;
		 public CL_MenuHandler mainMenuHandler;
		 public bool testBool=false;

		
		 public GameObject levelSelectButton;
		 public UILabel newGameButton;
		 public Transform recentLevelNode;
		 public GameObject[] allLevelNodes;
		 /// <summary>
		 /// PlayerPrefs keys that resetTutorialText sets to 0.
		 /// </summary>
		 public string[] tutorialSaves;
		/// <summary>
		/// Scene loaded in place of the node's own level when a new game is started from the map,
		/// provided it can be streamed.
		/// </summary>
		public string IntroLevel="introCutScene";
		
		 public CL_IAPManager IAPManager;
		 public bool gameIsUnlocked=false;

		public bool sfxAreEnabled=true;
		public bool musicIsEnabled=true;
		public bool isNewGame=true;
		/// <summary>
		/// PlayerPrefs key holding the ID of the last played level node; findMostRecentLevelNode
		/// matches it against each levelNode's ID.
		/// </summary>
		public string lastLevelSaveID="lastLevel";
		public bool inReset=false;

		/// <summary>
		/// Denominators shown in the totals labels; reaching maxNoPossibleGlitches in solo data
		/// also triggers the ending scene once, in checkIfComplete.
		/// </summary>
		public int maxNoPossibleGlitches=20;
		public int maxNoPossibleCoopGlitches=40;


		/// <summary>
		/// Gate for backButtonPressed; it is cleared while the reset question is shown, so back
		/// input cannot leave that panel.
		/// </summary>
		public bool canBack=true;
        //-------------------------------------

		public void vsModePressed() {
			Application.LoadLevel("vsMode01");
		}
        public void unLockFullGame()
        {
            IAPManager.requestFullGamePurchase();
        }


        public void nowUnlockTheGame()
        {
            gameIsUnlocked = true;
        }
		public void nowUnlockExpansion1()
		{
			// Leaves the map for the main menu through backButtonPressed; the expansion node's
			// details are worked out again with the new flag when the map is next entered through
			// setNewTarget.
			expansion1Bought=true;
			backButtonPressed();
		}
		public void quitGameFull()
		{
			Application.Quit();
		}

        public void showBuyExpansionBottomMessage()
        {
			NGUITools.SetActive(expansionBuyLabel,true);	
        }


        public void hideBuyExpansionBottomMessage()
        {
			NGUITools.SetActive(expansionBuyLabel,false);	
        }

		//------------------------PLAYER PREFERENCES---------------------
		private void setVRModeOn(){
			VRMode=true;
			// Start treats only a stored 5 as on; any other value, including the 0 that a missing
			// key reads as, turns VR mode off.
			PlayerPrefs.SetInt("VRMode",5);
			VRModeLabel.text="ON";
		}
		private void setVRModeOff(){
			VRMode=false;
			PlayerPrefs.SetInt("VRMode",0);
			VRModeLabel.text="OFF";
		}
		private void updateP1Sensitivity(){
			// The label shows the value rounded to two places, so 1.1000001 shows as 1.1, while
			// the full float is what gets saved.
			p1SensitvityLabel.text=(System.Math.Round(p1Sensitvity,2)).ToString();
			PlayerPrefs.SetFloat("p1Sensitivity",p1Sensitvity);
		}
	
		private void updateP2Sensitivity(){
			p2SensitvityLabel.text=(System.Math.Round(p2Sensitvity,2)).ToString();
			PlayerPrefs.SetFloat("p2Sensitivity",p2Sensitvity);
		}
		public void p1SensitvityUp(){
			// There is no upper bound; each call adds 0.1, so 1.0 becomes 1.1.
			p1Sensitvity=p1Sensitvity+.1f;
			updateP1Sensitivity();
		}
		public void p1SensitvityDown(){
			// Steps down only when the result stays above zero, so a value of 0.05 is left
			// unchanged.
			if(p1Sensitvity-.1>0){
				p1Sensitvity=p1Sensitvity-.1f;
			}
			updateP1Sensitivity();
		}
		

		public void p2SensitvityUp(){
			p2Sensitvity=p2Sensitvity+.1f;
			updateP2Sensitivity();
		}
		public void p2SensitvityDown(){
			if(p2Sensitvity-.1>0){
				p2Sensitvity=p2Sensitvity-.1f;
			}
			updateP2Sensitivity();
		}
		
        // Use this for initialization
        void Start() {
			// Releases any cursor lock so the menu can be used with the mouse.
			Screen.lockCursor=false;
			
			hideBuyExpansionBottomMessage();
			
			// PlayerPrefs.GetFloat returns 0 for a key that was never written, so 0 is read as
			// unset and replaced by the default of 1.
			if(PlayerPrefs.GetFloat("p1Sensitivity")==0){
				p1Sensitvity=1;
			}else{
				p1Sensitvity=PlayerPrefs.GetFloat("p1Sensitivity");
			}
			
			if(PlayerPrefs.GetFloat("p2Sensitivity")==0){
				p2Sensitvity=1;
			}else{
				p2Sensitvity=PlayerPrefs.GetFloat("p2Sensitivity");
			}
			// Writes the chosen values back to the labels and to PlayerPrefs, so the default of 1
			// is saved from the first run on.
			updateP1Sensitivity();
			updateP2Sensitivity();

			if(PlayerPrefs.GetInt("VRMode")==5){
				setVRModeOn();
			}else{
				setVRModeOff();
			}

			// controllerMode uses 1 for on, unlike the 5 used by the VR and invert keys.
			if(PlayerPrefs.GetInt("controllerMode")==1){
				setControllerModeOn();
			}else{
				setControllerModeOff();
			}
	
			if(PlayerPrefs.GetInt("doubleControllers")==1){
				setDoubleControllers();
			}else{
				setPCAndController();
			}

			// Time.timeScale is global and carries over between scenes; it is reset here so the
			// Invoke delays below, which run on scaled time, take their nominal length.
			Time.timeScale=1;
			IAPManager=GameObject.FindGameObjectWithTag("IAPManager").GetComponent<CL_IAPManager>();
            // Order matters here: checkIfPlayedGame sets isNewGame and the button text,
            // findMostRecentLevelNode sets recentLevelNode for a later resume, and only then is
            // the menu shown and the side panels hidden.
            checkIfPlayedGame();
			findMostRecentLevelNode();
            updateOptions();
            showMainMenu();
            hideOptionsPanel();
            hideResetPanel();
            hideReadMePanel();
			NGUITools.SetActive(levelLockedPanel, false);
			NGUITools.SetActive(buyFullGamePanel, false);
         
			// Deferred by half a second of scaled time, so checkIfLevelSelectPressed and
			// checkIfComplete run after Start rather than inside it, and read the data counters as
			// they stand at that moment.
			Invoke("checkIfLevelSelectPressed",0.5f);
			Invoke("checkIfComplete",0.5f);

  		// The invert settings are applied only when stored as 5; otherwise the fields keep their
  		// inspector values and the labels are left untouched.
  		if( PlayerPrefs.GetInt("invertY")==5)
			{
				setInvertAxis();
			}

		if(PlayerPrefs.GetInt("invertYP2")==5)
			{
				setInvertAxisP2();
			}

		if(PlayerPrefs.GetInt("sticksInverted")==5)
			{
				setInvertSticks();
			}
			Invoke("checkAchievements",1f);
		}

		public void checkAchievements()
		{
			// Example: 25 solo plus 10 co-op gives 35, which meets ach_low_data (30) but not the
			// other tiers, so unlockSmallData is the only call made.
			if(numDataFound+numCoopDataFound>=ach_low_data)
			{
				m_SteamStatsAndAchievements.unlockSmallData();
			}
			if(numDataFound+numCoopDataFound>=ach_med_data)
			{	
				m_SteamStatsAndAchievements.unlockMediumData();
			}
			if(numDataFound+numCoopDataFound>=ach_all_data)
			{
				m_SteamStatsAndAchievements.unlockLargeData();
			}
		}



      
        public void setUnlockText(string a)
        {
           
        }

        public void playLevelPressed()
        {
           
            loadCurrentNodesLevel();
        }

		public void setControllerModeOn()
		{
			// Kept in a static field of platformData, which outlives this scene object;
			// PlayerPrefs keeps the setting across runs.
			platformData.isControllerModeStatic=true;
			controllerModeLabel.text="ON";
			PlayerPrefs.SetInt("controllerMode",1);
		}
		public void setControllerModeOff()
		{
			platformData.isControllerModeStatic=false;
			controllerModeLabel.text="OFF";
			PlayerPrefs.SetInt("controllerMode",0);
		}
		public void controllerModePressed()
		{
			// Reads the state from the static flag that Start set, so the first press flips
			// whatever was loaded.
			if(platformData.isControllerModeStatic){
				setControllerModeOff();
			}else{
				setControllerModeOn();
			}
		}

		public void VRModePressed()
		{
			if(VRMode){
				setVRModeOff();
			}else{
				setVRModeOn();
			}
		}
        public void toggleDoubleController()
        {
			if(doubleControllers){
				setPCAndController();
			}else{
				setDoubleControllers();
			}
        }

		public void setPCAndController()
		{
			// Co-op input layout with keyboard plus one pad, saved as 0; Start reads 1 as two
			// pads.
			doubleControllers=false;
			PlayerPrefs.SetInt("doubleControllers",0);
			coopModeLabel.text="Keyboard & Pad";
		}

		public void setDoubleControllers()
		{
			doubleControllers=true;
			PlayerPrefs.SetInt("doubleControllers",1);
			coopModeLabel.text="Pad & Pad";
		}
		
		public void toggleInvertSticks()
		{
			if(sticksInverted){
				unSetInvertSticks();
			}
			else{
				setInvertSticks();
			}
		}

		public void toggleInvertAxisP2()
		{
			if(invertYAxisP2){
				unSetInvertAxisP2();
			}
			else{
				setInvertAxisP2();
			}
		}

		public void setInvertSticks()
		{
				// Each invert setter writes the field, the label and PlayerPrefs together and then
				// calls PlayerPrefs.Save, so the choice is on disk at once; Start checks for the
				// value 5.
				sticksInverted=true;
				invertSticksLabel.text="ON";
				PlayerPrefs.SetInt("sticksInverted",5);
				PlayerPrefs.Save();
		}

		public void unSetInvertSticks()
		{
				sticksInverted=false;
				invertSticksLabel.text="OFF";
				PlayerPrefs.SetInt("sticksInverted",0);
				PlayerPrefs.Save();
		}
		public void toggleInvertAxis()
		{
			if(invertYAxis){
				unSetInvertAxis();
			}
			else{
				setInvertAxis();
			}
		}

		public void setInvertAxis()
		{
				invertYAxis=true;
				invertAxisLabel.text="ON";
				PlayerPrefs.SetInt("invertY",5);
				PlayerPrefs.Save();
		}

		public void unSetInvertAxis()
		{
				invertYAxis=false;
				invertAxisLabel.text="OFF";
				PlayerPrefs.SetInt("invertY",0);
				PlayerPrefs.Save();
		}

		public void setInvertAxisP2()
		{
				invertYAxisP2=true;
				invertAxisLabelP2.text="ON";
				PlayerPrefs.SetInt("invertYP2",5);
				PlayerPrefs.Save();
		}

		public void unSetInvertAxisP2()
		{
				invertYAxisP2=false;
				invertAxisLabelP2.text="OFF";
				PlayerPrefs.SetInt("invertYP2",0);
				PlayerPrefs.Save();
		}
		#region OUYA


		public float GetAxis(string ouyaMapping, OuyaSDK.OuyaPlayer player)
		{
			// Builds a Unity input-manager axis name from the OUYA stick or trigger code and the
			// player enum's integer value; for example, "LX" with a value of 1 gives "Joy1 Axis
			// 1". Unknown codes return 0 without reading any input.
			string mapping = string.Empty;
			switch (ouyaMapping)
			{
			case "LX":
				mapping = string.Format("Joy{0} Axis 1", (int)player);
				break;
			case "LY":
				mapping = string.Format("Joy{0} Axis 2", (int)player);
				break;
			case "RX":
				mapping = string.Format("Joy{0} Axis 3", (int)player);
				break;
			case "RY":
				mapping = string.Format("Joy{0} Axis 4", (int)player);
				break;
			case "LT":
				mapping = string.Format("Joy{0} Axis 9", (int)player);
				break;
			case "RT":
				mapping = string.Format("Joy{0} Axis 10", (int)player);
				break;
			default:
				return 0;
			}
			return Input.GetAxis(mapping);		
		}		
		/// <summary>
		/// Converts the raw ouya player and button code into a Unity button code string.
		/// player 1 - string.Format("JoystickButton{0}", buttonNum)
		/// players 2-4 - string.Format("Joystick{0}Button{1}", (int)(player - 1), buttonNum)
		/// </summary>
		/// <returns>The key code.</returns>
		/// <param name="player">
		/// A <see cref="OuyaSDK.OuyaPlayer"/>
		/// </param>
		/// <param name="buttonNum">
		/// A <see cref="System.Int32"/>
		/// </param>
		public string GetKeyCode(OuyaSDK.OuyaPlayer player, int buttonNum)
		{
			// Player 1 uses the joystick form with no number; the other players use the enum value
			// minus one as the joystick number. Any other enum value yields an empty string, which
			// the callers treat as no press.
			switch (player)
			{
			case OuyaSDK.OuyaPlayer.player1:
				{
					return string.Format("JoystickButton{0}", buttonNum);
				}
			case OuyaSDK.OuyaPlayer.player2:
			case OuyaSDK.OuyaPlayer.player3:
			case OuyaSDK.OuyaPlayer.player4:
			case OuyaSDK.OuyaPlayer.player5:
			case OuyaSDK.OuyaPlayer.player6:
			case OuyaSDK.OuyaPlayer.player7:
			case OuyaSDK.OuyaPlayer.player8:
				{
					return string.Format("Joystick{0}Button{1}", (int)(player - 1), buttonNum);
				}
			}
			return string.Empty;
		}
		
		private bool GetButtonCode(OuyaSDK.OuyaPlayer player, int buttonNum)
		{
			// True only on the frame the button goes down, through Input.GetKeyDown on the parsed
			// KeyCode.
			string keyCode = GetKeyCode(player, buttonNum);
			if (string.IsNullOrEmpty(keyCode))
			{
				return false;
			}
			// Enum.Parse throws if the built name is not a KeyCode member. Button 82 is used
			// for MENU.
			KeyCode ouyaKeyCode = (KeyCode)System.Enum.Parse(typeof(KeyCode), keyCode);
			return Input.GetKeyDown(ouyaKeyCode);
		}

		public bool GetButton(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
		{
			// Maps each OUYA key to a Unity joystick button number and checks it for a press this
			// frame; keys not listed return false.
			switch (keyCode)
			{
			case OuyaSDK.KeyEnum.BUTTON_L1:
				return GetButtonCode(player, 4);
			case OuyaSDK.KeyEnum.BUTTON_R1:
				return GetButtonCode(player, 5);
			case OuyaSDK.KeyEnum.BUTTON_O:
				return GetButtonCode(player, 0);
			case OuyaSDK.KeyEnum.BUTTON_U:
				return GetButtonCode(player, 1);
			case OuyaSDK.KeyEnum.BUTTON_Y:
				return GetButtonCode(player, 2);
			case OuyaSDK.KeyEnum.BUTTON_A:
				return GetButtonCode(player, 3);
			case OuyaSDK.KeyEnum.BUTTON_L3:
				return GetButtonCode(player, 6);
			case OuyaSDK.KeyEnum.BUTTON_R3:
				return GetButtonCode(player, 7);
			case OuyaSDK.KeyEnum.DPAD_UP:
				return GetButtonCode(player, 8);
			case OuyaSDK.KeyEnum.DPAD_DOWN:
				return GetButtonCode(player, 9);
			case OuyaSDK.KeyEnum.DPAD_LEFT:
				return GetButtonCode(player, 10);
			case OuyaSDK.KeyEnum.DPAD_RIGHT:
				return GetButtonCode(player, 11);
			case OuyaSDK.KeyEnum.BUTTON_L2:
				return GetButtonCode(player, 12);
			case OuyaSDK.KeyEnum.BUTTON_R2:
				return GetButtonCode(player, 13);
			case OuyaSDK.KeyEnum.MENU:
				return GetButtonCode(player, 82);
			}
			return false;
		}
		
		private bool GetButtonUp(OuyaSDK.OuyaPlayer player, int buttonNum)
		{
			// Same lookup as GetButtonCode, but true only on the frame the button is released.
			string keyCode = GetKeyCode(player, buttonNum);
			if (string.IsNullOrEmpty(keyCode))
			{
				return false;
			}
			KeyCode ouyaKeyCode = (KeyCode)System.Enum.Parse(typeof(KeyCode), keyCode);
			return Input.GetKeyUp(ouyaKeyCode);
		}
		
		public bool GetButtonUp(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
		{
			// Release counterpart of GetButton; it has no MENU case, so MENU returns false here.
			switch (keyCode)
			{
			case OuyaSDK.KeyEnum.BUTTON_L1:
				return GetButtonUp(player, 4);
			case OuyaSDK.KeyEnum.BUTTON_R1:
				return GetButtonUp(player, 5);
			case OuyaSDK.KeyEnum.BUTTON_O:
				return GetButtonUp(player, 0);
			case OuyaSDK.KeyEnum.BUTTON_U:
				return GetButtonUp(player, 1);
			case OuyaSDK.KeyEnum.BUTTON_Y:
				return GetButtonUp(player, 2);
			case OuyaSDK.KeyEnum.BUTTON_A:
				return GetButtonUp(player, 3);
			case OuyaSDK.KeyEnum.BUTTON_L3:
				return GetButtonUp(player, 6);
			case OuyaSDK.KeyEnum.BUTTON_R3:
				return GetButtonUp(player, 7);
			case OuyaSDK.KeyEnum.DPAD_UP:
				return GetButtonUp(player, 8);
			case OuyaSDK.KeyEnum.DPAD_DOWN:
				return GetButtonUp(player, 9);
			case OuyaSDK.KeyEnum.DPAD_LEFT:
				return GetButtonUp(player, 10);
			case OuyaSDK.KeyEnum.DPAD_RIGHT:
				return GetButtonUp(player, 11);
			case OuyaSDK.KeyEnum.BUTTON_L2:
				return GetButtonUp(player, 12);
			case OuyaSDK.KeyEnum.BUTTON_R2:
				return GetButtonUp(player, 13);
			}
			return false;
		}
		#endregion

	public void showTotalData()
	{

		// Formats each total as found/maximum; for example, 12 solo data with the default maximum
		// of 20 shows "12/20".
		totalDataCollectedNumLabel.text=numDataFound.ToString()+"/"+maxNoPossibleGlitches.ToString();
		totalCoopDataCollectedNumLabel.text=numCoopDataFound.ToString()+"/"+maxNoPossibleCoopGlitches.ToString();

	}

	public void checkIfComplete()
	{
		// Runs from Invoke in Start and resets the time scale again before deciding whether to
		// leave the menu.
		Time.timeScale=1;	
		if(numDataFound>=maxNoPossibleGlitches) 
		{
			// The ending is shown once: the seenEnd flag is written with 5 after the LoadLevel
			// call returns, so later runs skip this branch.
			if(PlayerPrefs.GetInt("seenEnd")!=5){
				Application.LoadLevel("theEnd");
				PlayerPrefs.SetInt("seenEnd",5);
			}
		}
		showTotalData();
	}

	public void IHaveData(int a)
	{
		// Adds a to the running total; the callers report amounts rather than absolute totals.
		numDataFound=numDataFound+a;
	}
	public void IHaveExpansion1Data(int a)
	{
		numDataFoundExpansion1=numDataFoundExpansion1+a;
	}

	public void iHaveCoopData(int a)
	{
		numCoopDataFound=numCoopDataFound+a;
	}

	private void checkIfPlayedGame() {
		// A stored 5 marks a started game: the button then offers RESUME, and isNewGame is false,
		// which skips the intro scene in loadCurrentNodesLevel.
		if(PlayerPrefs.GetInt("playedGame")==5){
			newGameButton.text="RESUME";
			isNewGame=false;
		}else{
			newGameButton.text="NEW GAME";
			isNewGame=true;
		}
	}
	
	private void checkIfLevelSelectPressed() {
		// A stored levelSelect value picks where the menu opens: 1 presses the level select
		// button, 2 opens the expansion map and 3 the co-op map. It is set to -1 and saved after
		// use so it fires once; any other value, including an unset 0, leaves the main menu
		// showing.
		if(PlayerPrefs.GetInt("levelSelect")==1){
			levelSelectButton.SendMessage("OnPress",true);
			PlayerPrefs.SetInt("levelSelect",-1);
			PlayerPrefs.Save();
		}else if(PlayerPrefs.GetInt("levelSelect")==2){
			expansion1ButtonPressed();
			PlayerPrefs.SetInt("levelSelect",-1);
			PlayerPrefs.Save();
		}else if(PlayerPrefs.GetInt("levelSelect")==3){
			goToCoopLevels();
			PlayerPrefs.SetInt("levelSelect",-1);
			PlayerPrefs.Save();
		}
	}
	
	private void findMostRecentLevelNode() {
		// Scans every object tagged levelNode. If several share the saved ID, the last one found
		// wins; if none matches, recentLevelNode keeps its previous value. A missing key reads as
		// ID 0.
		allLevelNodes=GameObject.FindGameObjectsWithTag("levelNode");
		int ID=PlayerPrefs.GetInt(lastLevelSaveID);
		Debug.Log(ID);
		foreach(GameObject a in allLevelNodes){
			if(a.GetComponent<levelNode>().ID==ID){
				recentLevelNode=a.transform;
			}	
		}
	}
	
	public void resetTutorialText() {
		// Used by resetAllData; any key missing from PlayerPrefs is created with 0.
		foreach(string a in tutorialSaves){
			PlayerPrefs.SetInt(a,0);
		}
	}

	public void readMePressed(){
		hideMainMenu();
		showReadMePanel();
		showBackButton();
	}
	
	private void showResetDataQuestion() {
		// Swaps the options for the reset confirmation and disables back, so leaving this panel
		// needs hideResetDataQuestion, which yesResetData calls.
		canBack=false;
		hideOptionsPanel();
		showResetPanel();
		hideBackButton();
	}
	
	private void hideResetDataQuestion() {
		canBack=true;
		showBackButton();
		showOptionsPanel();
		hideResetPanel();
	}

	private void showReadMePanel() {
		NGUITools.SetActive(readMePanel,true);
	}

	private void showCreditsPanel() {
		showBackButton();
		NGUITools.SetActive(creditsPanel,true);
		canBack=true;
	}

	private void hideCreditsPanel() {
		NGUITools.SetActive(creditsPanel,false);
	}

	
	private void hideReadMePanel() {
		NGUITools.SetActive(readMePanel,false);
	}
	
	private void hideResetPanel() {
		NGUITools.SetActive(resetDataPanel,false);
		resetDataHandler.setAsinactive();
	}

	private void showResetPanel() {
		NGUITools.SetActive(resetDataPanel,true);
		// Activates the handler but clears activeButtonCanPress straight away, as showOptionsPanel
		// does for the options handler.
		resetDataHandler.setAsActive();
		resetDataHandler.activeButtonCanPress=false;
	}

	private void yesResetData() {
		// Restores the options view and back button before wiping, so the player lands back in
		// options with the reset values shown.
		hideResetDataQuestion();
		resetAllData();
	}
	
	
	private void resetAllData() {
		// Clears the tutorial flags, the VR, invert and audio settings and the solo and co-op
		// totals, and asks the children of levelNodesParent to run resetSavedData. Totals are
		// zeroed before showTotalData and playedGame before checkIfPlayedGame, so the labels read
		// 0 and the button reads NEW GAME. Controller mode, double controllers and sensitivity are
		// left as they are.
		Debug.Log("ALL DATA WAS RESET: DEBUGGING");
		PlayerPrefs.SetInt("pickUpObjTut",0);
		PlayerPrefs.SetInt("coopInvertPolarity",0);
		PlayerPrefs.SetInt("coopJumpTut",0);
		PlayerPrefs.SetInt("coopTurretTut",0);
		PlayerPrefs.SetInt("coopFragmentTut",0);
		PlayerPrefs.SetInt("coopFlipPads",0);
		PlayerPrefs.SetInt("coopThrowTut",0);
		PlayerPrefs.SetInt("coopSprintTut",0);
		PlayerPrefs.SetInt("coopLockedTut",0);
		setVRModeOff();
		levelNodesParent.BroadcastMessage("resetSavedData");
		PlayerPrefs.SetInt("playedGame",0);
		numCoopDataFound=0;
		PlayerPrefs.SetInt("currentTotalCoopGlitches",0);
		PlayerPrefs.SetInt("invertY",0);
		unSetInvertAxis();
		PlayerPrefs.SetInt("sticksInverted",0);
		unSetInvertSticks();
		numDataFound=0;
		resetTutorialText();
		enableMusic();
		enableFX();
		checkIfPlayedGame();
		showTotalData();
	}

	private void updateOptions() {
		// Only a stored -1 means off; a missing key reads as 0 and counts as on. This sets only
		// the flags and labels; the audio volumes are changed by the enable and disable methods.
		if(PlayerPrefs.GetInt("sfx")!=-1)
		{
			sfxAreEnabled=true;
			sfxActive.text="ON";
		}
		else
		{
			sfxAreEnabled=false;
			sfxActive.text="OFF";
		}

		if(PlayerPrefs.GetInt("music")!=-1)
		{
			musicIsEnabled=true;	
			musicActive.text="ON";
		}
		else
		{
			musicIsEnabled=false;	
			musicActive.text="OFF";
		}
	}

	
	public void showOptionsPanel() {		
		NGUITools.SetActive(optionsPanel,true);
		optionsHandler.setAsActive();
		optionsHandler.activeButtonCanPress=false;
		showBackButton();
	}

	public void hideOptionsPanel() {
		NGUITools.SetActive(optionsPanel,false);
		optionsHandler.setAsinactive();
	}


	public void toggleSticks() {
	}

	public void toggleMusic() {
		// Flips music using the flag loaded by updateOptions or changed by the last toggle.
		if(musicIsEnabled) 
		{	
			disableMusic();
		}else if(!musicIsEnabled) 
		{	
			enableMusic();
		}
	}

	public void toggleSfx() {
		if(sfxAreEnabled) 
		{	
			disableFX();
		}else if(!sfxAreEnabled) 
		{	
			enableFX();
		}
	}

	public void disableMusic() {
		// Each audio setter updates PlayerPrefs (-1 for off, 5 for on), the flag, the label and
		// the AudioController category volume together, so all four stay in step.
		PlayerPrefs.SetInt("music",-1);
		musicIsEnabled=false;
		musicActive.text="OFF";
		AudioController.SetCategoryVolume("CL_MUSIC",0);
	}

	public void enableMusic() {
		PlayerPrefs.SetInt("music",5);
		musicIsEnabled=true;
		musicActive.text="ON";
		AudioController.SetCategoryVolume("CL_MUSIC",1);
	}
	
	public void disableFX() {
		PlayerPrefs.SetInt("sfx",-1);
		sfxAreEnabled=false;
		sfxActive.text="OFF";
		AudioController.SetCategoryVolume("CL_SFX",0);
	}

	public void enableFX() {
		PlayerPrefs.SetInt("sfx",5);
		sfxAreEnabled=true;
		sfxActive.text="ON";
		AudioController.SetCategoryVolume("CL_SFX",1);
	}






	
	//----------------------------------LEVEL SELECT/GUI--------------------------------------------------------
	
	public void newGameOrResume() {
		// A new game loads build index 2 directly. Resume opens the map at the last played node,
		// which goToLevelSelect takes from currentNodeBackup.
		if(isNewGame){
			// Loads build index 2 from the build settings, not a named scene.
			Application.LoadLevel(2);
		}else{
			// A Unity object converts to false when it is null or destroyed, so a missing recent
			// node falls back to the backup node.
			if(recentLevelNode){
				currentNodeBackup=recentLevelNode;
			}else{
				currentNode=currentNodeBackup;
			}
			goToLevelSelect();
		}
	}
	
	public void hideLevelSelect() {
		hidePanel(levelSelectGUI);
	}	
	
	public void hidePanel(GameObject a) {
		NGUITools.SetActive(a,false);
	}	
	
	public void showPanel(GameObject a) {
		NGUITools.SetActive(a,true);
	}

	public void expansion1ButtonPressed() {
		// Without the expansion, the bottom buy hint is shown, but the map still opens at the
		// expansion's first node; that node's details decide which panel appears.
		if(expansion1Bought==false)
		{
			showBuyExpansionBottomMessage();
		}
		isEnabled=true;
		canAButton=false;
		currentNode=expansion1InitNode;
		setNewTarget(expansion1InitNode);
		levelSelectGUI.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		hideMainMenu();
		showNextLevelButtons();
		showBackButton();
	}

		public void goToCoopLevels() {
		isEnabled=true;
		canAButton=false;
		currentNode=coopInitNode;
		setNewTarget(coopInitNode);
		levelSelectGUI.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		hideMainMenu();
		showNextLevelButtons();
		showBackButton();
	}
	
	public void goToLevelSelect() {
		isEnabled=true;
		canAButton=false;
		// setNewTarget runs before the panels are moved, so updateDetails has already chosen which
		// of the detail, locked and buy panels are active when appearAtTarget brings them into
		// place.
		currentNode=currentNodeBackup;
		setNewTarget(currentNodeBackup);
		levelSelectGUI.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		levelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		buyFullGamePanel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		hideMainMenu();
		
		hideBuyExpansion1Message();
		showNextLevelButtons();
		showBackButton();
	}
	public void hideLockScreen(){
		levelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtOrigin();
		coopLevelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtOrigin();
	}
	public void showMainMenu() {
		// Leaves the map: isEnabled is set to false to stop navigation input, the level and lock
		// panels are hidden, and the camera is pointed at mainMenuNode.
		isEnabled=false;
		hideCreditsPanel();
		hideLevelSelect();
		hideNextLevelButtons();
		hideBackButton();
		showPanel(mainMenuGUI);
		NGUITools.SetActive(levelLockedPanel, false);
		NGUITools.SetActive(buyFullGamePanel, false);
		FrontEndCamera.setNewTarget(mainMenuNode);
		mainMenuHandler.setAsActive();
	}

	public void quitButtonPressed() {
		Application.Quit();
	}

	public void creditsButtonPressed() {
		hideMainMenu();
		showCreditsPanel();
	}

	public void backButtonPressed() {
		// Does nothing while canBack is false. Otherwise every side panel is closed and the main
		// menu shown, whatever screen was open.
		if(canBack){
			hideBuyExpansionBottomMessage();
			if(isInOptions){
				hideOptionsPanel();
				isInOptions=false;
			}
			hideBuyExpansion1Message();
			hideReadMePanel();
			hideCreditsPanel();
			showMainMenu();
		}
	}

	public void showBackButton() {
		NGUITools.SetActive(backButton,true);
	}

	public void hideBackButton() {
		NGUITools.SetActive(backButton,false);
	}

	public void hideNextLevelButtons() {
		NGUITools.SetActive(nextLevelButton,false);
		NGUITools.SetActive(prevLevelButton,false);
	}

	public void invertSticksPressed() {
	
	}

	public void showNextLevelButtons() {
		// The level arrows are shown only when the button exists and its platformSpecific
		// component reports that it is enabled.
		if(nextLevelButton&&nextLevelButton.GetComponent<platformSpecific>().isEnabled){
			NGUITools.SetActive(nextLevelButton,true);
			NGUITools.SetActive(prevLevelButton,true);	
		}
	}

	public void hideMainMenu() {
		hidePanel(mainMenuGUI);
		mainMenuHandler.setAsinactive();
	}

	
	
		
	
	// Use this for initialization
	void Awake() {
		// Awake runs before Start, so the map GUI and its buttons are hidden before Start builds
		// the menu.
		hideLevelSelect();
		hideBackButton();
		hideNextLevelButtons();
	}

	

	private void showOptions() {
		hideMainMenu();
		showOptionsPanel();
		isInOptions=true;
	}

	private void startLevelSelect() {
		setNewTarget(currentNode);
	}

	void showLoadingPanel(){
		// Shows the loading panel by moving it to loadingPanelPos; its active state is not
		// changed.
		loadingPanel.transform.position=loadingPanelPos.transform.position;
	}
	
	
	
	public void loadDlcLevel(Transform node) {
		//for now, only load levels if they've collected enough data
		if(expansion1Bought==true)
		{
			if(numDataFound>=currentNodeComp.dataReq) 
			{
				showLoadingPanel();
				//save the total data to transfer to the next level
				if(currentNodeComp.rightOfMe){
					PlayerPrefs.SetString("nextLevelLoadName",currentNodeComp.rightOfMe.GetComponent<levelNode>().myLevel);
					// Saves the next node's level and data requirement, and the data total minus
					// this node's resolved glitches; for example, 12 found and 3 resolved here
					// stores 9. Nothing is saved when there is no node to the right.
					PlayerPrefs.SetInt("currentTotalGlitches",numDataFound-currentNodeComp.glitchesResolved);
					PlayerPrefs.SetInt("nextLevelGlitchesRequired",currentNodeComp.rightOfMe.GetComponent<levelNode>().dataReq);
				}
				Application.LoadLevel(currentNodeComp.myLevel);	
			}
		}else{
			IAPManager.requestBuyExpansion1();
		}
	}
	public void loadCoopLevel(Transform node) {
		//for now, only load levels if they've collected enough data
			
			if(numCoopDataFound>=currentNodeComp.dataReq) 
			{
				showLoadingPanel();
				//save the total data to transfer to the next level
				if(currentNodeComp.rightOfMe){
					PlayerPrefs.SetString("nextLevelLoadName",currentNodeComp.rightOfMe.GetComponent<levelNode>().myLevel);
					PlayerPrefs.SetInt("currentTotalGlitches",numDataFound-currentNodeComp.glitchesResolved);
					PlayerPrefs.SetInt("nextLevelGlitchesRequired",currentNodeComp.rightOfMe.GetComponent<levelNode>().dataReq);
				}
				Application.LoadLevel(currentNodeComp.myLevel);	
			}
		
	}
	
	public void loadCurrentNodesLevel() {
		// Dispatches on the node type: co-op nodes first, then base-game nodes that must be free
		// or unlocked and meet dataReq, then expansion nodes.
		if(currentNode.GetComponent<levelNode>().isCoopNode){
			loadCoopLevel(currentNode);
		}else if(currentNode.GetComponent<levelNode>().isDLC1Node==false){
			if(currentNodeComp)
			{
				
				if(currentNodeComp.isFree||gameIsUnlocked)
				{
					if(numDataFound>=currentNodeComp.dataReq) 
					{
						showLoadingPanel();
						// A new game plays the intro scene first. If the intro cannot be streamed,
						// isNewGame is cleared and the method calls itself; the second call takes
						// the else branch, so the recursion goes one level deep.
						if(isNewGame==true)
						{
							if(Application.CanStreamedLevelBeLoaded(IntroLevel)){
								Application.LoadLevel(IntroLevel);
							}else{
								isNewGame=false;
								loadCurrentNodesLevel();
							}
						}
						else
						{
							if(currentNodeComp.rightOfMe){
								PlayerPrefs.SetString("nextLevelLoadName",currentNodeComp.rightOfMe.GetComponent<levelNode>().myLevel);
								PlayerPrefs.SetInt("currentTotalGlitches",numDataFound-currentNodeComp.glitchesResolved);
								PlayerPrefs.SetInt("nextLevelGlitchesRequired",currentNodeComp.rightOfMe.GetComponent<levelNode>().dataReq);
							}
							Application.LoadLevel(currentNodeComp.myLevel);	
						}
					}
				}
			}
		}else if(currentNode.GetComponent<levelNode>().isDLC1Node==true){
			loadDlcLevel(currentNode);
		}
	}

	public void setNewTarget(Transform a) {
		// Every node change passes through here: the detail GUI is activated, the camera is
		// retargeted, and updateDetails refreshes currentNodeComp and may swap the detail GUI for
		// a locked or buy panel.
		showPanel(levelSelectGUI);
		FrontEndCamera.setNewTarget(a);
		updateDetails();
	}
	
	public void moveRight() {
		// With no right neighbour, the cursor stays where it is and no sound plays.
		if(currentNode.GetComponent<levelNode>().rightOfMe){
			currentNode=currentNode.GetComponent<levelNode>().rightOfMe;
			setNewTarget(currentNode);
			playMoveSound();
		}
	}
	
	public void moveLeft() {
		if(currentNode.GetComponent<levelNode>().leftOfMe){
			currentNode=currentNode.GetComponent<levelNode>().leftOfMe;
			setNewTarget(currentNode);
			playMoveSound();
		}
	}
	
	private void checkInput() {
		if(isEnabled)
		{
			if(Input.GetKeyDown(KeyCode.RightArrow)||Input.GetKeyDown(KeyCode.D)){
				moveRight();
			}
			if(Input.GetKeyDown(KeyCode.LeftArrow)||Input.GetKeyDown(KeyCode.A)){
				moveLeft();
			}
			
			// Up and down moves play no sound, unlike moveRight and moveLeft.
			if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.W)){
				if(currentNode.GetComponent<levelNode>().upFromMe){
					currentNode=currentNode.GetComponent<levelNode>().upFromMe;
					setNewTarget(currentNode);
				}
			}
			if(Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.S)){
				if(currentNode.GetComponent<levelNode>().downFromMe){
					currentNode=currentNode.GetComponent<levelNode>().downFromMe;
					setNewTarget(currentNode);
				}
			}	
			if(Input.GetKeyDown(KeyCode.Return)){
				loadCurrentNodesLevel();
			}
		}
		
		// Back input is checked outside the isEnabled gate, so it also works from the main menu
		// and the side panels.
		if(Input.GetKeyDown(KeyCode.Escape)){
			backButtonPressed();			
		}

		if(Input.GetButtonDown("P1_Drop")){
			backButtonPressed();	
		}else if(Input.GetButtonDown("P2_Drop")){
			backButtonPressed();	
		}


		if(isEnabled)
		{
			if(Input.GetButtonDown("P1_Jump")){
				loadCurrentNodesLevel();
			}
			if(Input.GetButtonDown("P2_Jump")){
				loadCurrentNodesLevel();
			}

		// Edge detection for the analog stick: a push moves one node and then disarms until the
		// axis reads exactly 0 again, so holding the stick does not keep scrolling.
		if(Input.GetAxis("P1HorizontalControllerX")==0){
			leftAnalogNeutral=true;
		}
		if(Input.GetAxis("P1HorizontalControllerX")>0){
			if(leftAnalogNeutral){
				leftAnalogNeutral=false;
				moveRight();
			
			}

		}else if(Input.GetAxis("P1HorizontalControllerX")<0){
			if(leftAnalogNeutral){
				leftAnalogNeutral=false;
				moveLeft();
			}
		}

		//dpad
		if(Input.GetAxis("P1_Dpad_X")==0){
			dpadXNeutral=true;
		}else if(Input.GetAxis("P1_Dpad_X")>0){
			if(dpadXNeutral){
				dpadXNeutral=false;
				moveRight();
				
			}
			
		}else if(Input.GetAxis("P1_Dpad_X")<0){
			if(dpadXNeutral){
				dpadXNeutral=false;
				moveLeft();
			}
		}	
		}
		
	}
	public void playMoveSound() {
		AudioController.Play("UI Hover", 0.5f, 0, 0);
	}

	
	
	private void checkOuyaInput()
	{
		// A d-pad direction moves one node per press and is armed again when released.
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.DPAD_RIGHT,player)){
			canMoveRight=true;
		}
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.DPAD_LEFT,player)){
			canMoveLeft=true;
		}
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.DPAD_UP,player)){
			canMoveUp=true;
		}
		if(OuyaExampleCommon.GetButtonUp(OuyaSDK.KeyEnum.DPAD_DOWN,player)){
			canMoveDown=true;
		}
		if(isEnabled)
		{
			// A direction is disarmed only when a move actually happens, so pressing toward a
			// missing neighbour leaves that direction armed.
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.DPAD_RIGHT,player)&&canMoveRight){
				if(currentNode.GetComponent<levelNode>().rightOfMe){
					canMoveRight=false;	
					currentNode=currentNode.GetComponent<levelNode>().rightOfMe;
					setNewTarget(currentNode);					
				}
			}
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.DPAD_LEFT,player)&&canMoveLeft){
				if(currentNode.GetComponent<levelNode>().leftOfMe){
					canMoveLeft=false;	
					currentNode=currentNode.GetComponent<levelNode>().leftOfMe;
					setNewTarget(currentNode);
				}	
			}
			
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.DPAD_UP,player)&&canMoveUp){
				if(currentNode.GetComponent<levelNode>().upFromMe){
					canMoveUp=false;	
					currentNode=currentNode.GetComponent<levelNode>().upFromMe;
					setNewTarget(currentNode);
				}
			}
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.DPAD_DOWN,player)&&canMoveDown){
				if(currentNode.GetComponent<levelNode>().downFromMe){
					canMoveDown=false;	
					currentNode=currentNode.GetComponent<levelNode>().downFromMe;
					setNewTarget(currentNode);
				}
			}	
			if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O,player)){
				loadCurrentNodesLevel();
			}
		}
		
		// BUTTON_A backs out from any state, while BUTTON_O confirms only inside the isEnabled
		// gate above.
		if(OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_A,player)){
			backButtonPressed();			
		}
		
    }
	
	
	public void showUnlockedDetails()
	{
		// Needs currentNodeComp to be set. Story nodes show their story text in place of the
		// glitch count and hide the fragments and time labels. Other nodes show their times as
		// MM:SS from the seconds value; for example, 125 seconds shows as 02:05.
		showDetailsPanel();
		
		if(!currentNodeComp.isStoryNode){
			NGUITools.SetActive(fragmentsLabel.gameObject,true);
			NGUITools.SetActive(clearTimeLabel.gameObject,true);
			System.TimeSpan t1 = System.TimeSpan.FromSeconds( currentNodeComp.bestTime );
			string b =string.Format("{0:D2}:{1:D2}",t1.Minutes,t1.Seconds);
			System.TimeSpan t = System.TimeSpan.FromSeconds( currentNodeComp.targetTime);
			string ta =string.Format("{0:D2}:{1:D2}",t.Minutes,t.Seconds);
			bestTime.text=b;
			targetTime.text=ta;
			levelName.text=currentNodeComp.myName;
			// The resolved glitch count is shown out of 3 for each level.
			glitchesResolved.text=currentNodeComp.glitchesResolved.ToString()+"/3";
		}else{
			NGUITools.SetActive(fragmentsLabel.gameObject,false);
			NGUITools.SetActive(clearTimeLabel.gameObject,false);
			levelName.text=currentNodeComp.myName;
			bestTime.text=string.Empty;
			glitchesResolved.text=currentNodeComp.storyText;
		}
	}
	
	
	
	public void updateDetails()
	{
		// The cached levelNode is refreshed first, because every branch below and the later load
		// methods read currentNodeComp. Expansion nodes depend on the purchase, co-op nodes on
		// co-op data, and base nodes on being free or unlocked and then on solo data.
		currentNodeComp=currentNode.GetComponent<levelNode>();
		
		if(currentNodeComp.isDLC1Node==true){
			dealWithDLC1Node(currentNodeComp);
		}else if(currentNodeComp.isCoopNode){
			dealWithCoopNode(currentNodeComp);
		}else if(currentNodeComp.isFree||gameIsUnlocked) {
			if(numDataFound>=currentNodeComp.dataReq){
				showUnlockedDetails();
			}else{
				showLockedMessage();
			}
		}else{
			showBuyFullGameMessage();
		}
	}

	public void dealWithDLC1Node(levelNode a) {
		if(expansion1Bought)
		{
			showLockedMessage();
			if(numDataFound>=currentNodeComp.dataReq){
				showUnlockedDetails();
			}else{		
				showLockedMessage();
			}	
		}else{
			showBuyExpansion1Message();
		}
	}

	public void dealWithCoopNode(levelNode a) {
		showLockedMessage();
			if(numCoopDataFound>=currentNodeComp.dataReq){
				showUnlockedDetails();
			}else{		
				showLockedMessage();
			}	
	
	}
	
	public void showBuyFullGameMessage()
	{
		// Replaces the detail GUI and the lock panels with the full-game buy panel.
		NGUITools.SetActive(levelSelectGUI,false);
		NGUITools.SetActive(buyFullGamePanel,true);
		NGUITools.SetActive(levelLockedPanel,false);
		NGUITools.SetActive(coopLevelLockedPanel,false);
	}
	
	public void hideBuyFullGameMessage()
	{
		buyFullGamePanel.GetComponent<CL_AppearAtTarget>().appearAtOrigin();
	}

	public void showBuyExpansion1Message()
	{
		NGUITools.SetActive(levelSelectGUI,false);
		NGUITools.SetActive(buyExpansion1Panel,true);
		NGUITools.SetActive(levelLockedPanel,false);
		NGUITools.SetActive(coopLevelLockedPanel,false);
		buyExpansion1Panel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
	}
	
	public void hideBuyExpansion1Message()
	{
		buyExpansion1Panel.GetComponent<CL_AppearAtTarget>().appearAtOrigin();
	}
	public void showLockedMessage()
	{
		NGUITools.SetActive(levelSelectGUI,false);
		NGUITools.SetActive(buyFullGamePanel,false);
		if(currentNodeComp.isCoopNode){
			NGUITools.SetActive(levelLockedPanel,true);
			levelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
			fragmentsNeeded.text=(currentNodeComp.dataReq-numCoopDataFound).ToString();
		}else{
			NGUITools.SetActive(levelLockedPanel,true);
			levelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
			fragmentsNeeded.text=(currentNodeComp.dataReq-numDataFound).ToString();
		}
	}
	
	public void showCoopLockedMessage()
	{
		NGUITools.SetActive(levelSelectGUI,false);
		NGUITools.SetActive(buyFullGamePanel,false);
		NGUITools.SetActive(coopLevelLockedPanel,true);
		coopLevelLockedPanel.GetComponent<CL_AppearAtTarget>().appearAtTarget();
		fragmentsNeeded.text=(currentNodeComp.dataReq-numDataFound).ToString();
	}

	public void showDetailsPanel()
	{	
		// Used when a node is playable: activates the detail GUI and deactivates the buy and lock
		// panels.
		NGUITools.SetActive(levelSelectGUI,true);
		NGUITools.SetActive(buyFullGamePanel,false);
		NGUITools.SetActive(levelLockedPanel,false);
		NGUITools.SetActive(coopLevelLockedPanel,false);
		NGUITools.SetActive(buyExpansion1Panel,false);
	
	}
	void Update () {
		// Keyboard and named axes are polled before the OUYA buttons, so a frame with input from
		// both can move the cursor twice.
		checkInput();
		checkOuyaInput();
		if(debugErase){
			unSetInvertAxis();
		}
	}

}
