/*
 * Runs one level's session. On Start it finds scene objects by tag, reads this level's best time
 * and glitch record from PlayerPrefs, and schedules delayed steps that load the saved fragment
 * total, check VR mode and show the objective banner. Update adds elapsed time while not paused
 * and formats it as mm:ss. Exit triggers end the level at once in single-player, or once both
 * players have arrived in coop. endTheGame then switches to the end camera and shows results;
 * outside versus mode it also saves records and the running fragment total, and decides whether
 * the next-level button unlocks.
 */
using UnityEngine;
using System;

public class m_gameManager : MonoBehaviour, OuyaSDK.IMenuButtonUpListener{

	public bool tutorialHold;
	public UILabel objectiveLabel;
	public bool showObjective = true;

	public bool isVsMode;

	/// <summary>
	/// Picks the Steam achievement that dealWithAchievements unlocks. Only the first true flag
	/// counts, checked in the order isFirstCoop, isLastCoop, isLastBonus, isLastSingle.
	/// </summary>
	public bool isLastSingle, isFirstCoop, isLastCoop, isLastBonus;

	public SteamStatsAndAchievements m_SteamStatsAndAchievements;


	public GameObject glitchPauseNumLabel;
	
	public float timeTarget = 120f;
	public int dataTarget = 20;
	public bool lockCursor;
	public bool debug_pressJToSkipLevel;
	public bool controllersOnly;
	public bool isCoopLevel;
	public bool p1fin, p2fin;
	public bool lastLevel;
	
	public GameObject polarityHUD;
	public GameObject IAPLevel;
	/// <summary>
	/// Counts fragments picked up in this run through fragmentWasCollected. It is added to
	/// currentTotalData when the level ends.
	/// </summary>
	public int totalFragmentsCollected;
	
	public Transform root;
	public resultManager resultManager;
	public CL_HUDManager HUDManager;
	public string levelToLoadOnEnd;
	/// <summary>
	/// Seconds elapsed in the level, summed from Time.deltaTime on each unpaused frame.
	/// </summary>
	public float timeTaken;
	public int glitchesResolved;
	public bool isPaused;
	/// <summary>
	/// mm:ss text of timeTaken, rebuilt on every unpaused frame and passed to the results screen.
	/// </summary>
	public string timeCountDisplay;
	/// <summary>
	/// Per-level records read in grabOldData. Each key is the loaded scene name plus a save tag;
	/// for example, scene Level3 with timeSaveTag gives Level3bestTime.
	/// </summary>
	public float bestPreviousTime;
	public int bestPreviousGlitches;
	public string glitchSaveTag = "glitches";
	public string timeSaveTag = "bestTime";
	public string targetTimeTag = "targetTime";
	public string nextLevelLoadName;
	public float targetTime;
	public bool debug_clearSave;
	public CL_MenuHandler resultHandler;
	public bool tutorialMode;
	public GameObject currentTutorialPanel;
	Camera endLevelCam;
	public bool gameEnded;
	public CL_FPSController FPSController, FPSController2;
	public string musicTrackToPlay = "Safehouse";
	/// <summary>
	/// Running fragment total across levels. It is loaded one second after Start from either the
	/// coop key or the single-player key.
	/// </summary>
	public int currentTotalData;
	/// <summary>
	/// Fragment total needed to unlock the next level. It stays 0 when the scene has no
	/// nextLevelIDObj, so the unlock check then passes for any non-negative total.
	/// </summary>
	public int dataToUnlockNextLevel;
	public bool canGoToNextLevel;
	public UILabel nextLevelLabel;
	public GameObject waitingForPlayerScreen, waitingForPlayerScreen2;
	public nextLevelIDString nextLevelObjComp;
	
	/// <summary>
	/// A controllerMode of 1 sets lockCursor, which showTutorialPanel reads so the cursor stays
	/// locked while a panel is up.
	/// </summary>
	void Awake(){
		if(PlayerPrefs.GetInt("controllerMode") == 1){
			lockCursor = true;
		}
		Application.targetFrameRate = 60;
		OuyaSDK.registerMenuButtonUpListener(this);
	}
	
	
	void Start(){
		if(GameObject.FindGameObjectWithTag("steamObj")){
			m_SteamStatsAndAchievements = GameObject.FindGameObjectWithTag("steamObj").GetComponent<SteamStatsAndAchievements>();
		}

		if(GameObject.FindGameObjectWithTag("objectiveLabel")){
			objectiveLabel = GameObject.FindGameObjectWithTag("objectiveLabel").GetComponent<UILabel>();
		}

		if(GameObject.FindGameObjectWithTag("waitingForPlayer")){
			waitingForPlayerScreen = GameObject.FindGameObjectWithTag("waitingForPlayer");
		}
		
		if(GameObject.FindGameObjectWithTag("waitingForPlayer2")){
			waitingForPlayerScreen2 = GameObject.FindGameObjectWithTag("waitingForPlayer2");
		}
			
		// Stays as the next-level name when the scene has no nextLevelIDObj.
		nextLevelLoadName = "UNNASSIGNED";
		//find object with tag here to get final level and whether or not lock it until some requirement is met
		//if there is no object then does not matter
		if(GameObject.FindGameObjectWithTag("nextLevelIDObj")){
			nextLevelObjComp = GameObject.FindGameObjectWithTag("nextLevelIDObj").GetComponent<nextLevelIDString>();
			nextLevelLoadName = nextLevelObjComp.nextLevelID;
			dataToUnlockNextLevel = nextLevelObjComp.nextLevelGlitchReq;
		}
		
		PlayerPrefs.SetInt("playedGame", 5);
		PlayerPrefs.Save();
		// Order matters. findObjects sets FPSController before checkVR runs at 0.5 s. The saved
		// total arrives at 1 s, so dealWithObjective at 1.5 s compares against it.
		findObjects();
		grabOldData();
		startAudio();
		Invoke("getSavedFragmentDemo", 1f);
		Invoke("checkVR", .5f);
		
		if(showObjective == true){
			Invoke("dealWithObjective", 1.5f);
		}
		
	}
	
	void dealWithObjective(){
		// Shown only while the saved total is below the requirement. For example, a requirement of
		// 20 with a total of 17 gives COLLECT 3 MORE FRAGMENTS, hidden after 4 seconds.
		if(objectiveLabel != null && currentTotalData < dataToUnlockNextLevel){
			int difference = dataToUnlockNextLevel-currentTotalData;
			// A difference of exactly 1 uses the singular wording.
			if(difference > 1){
				objectiveLabel.text = "COLLECT " + difference.ToString()  + " MORE FRAGMENTS TO UNLOCK THE NEXT LEVEL";
			}
			else{
				objectiveLabel.text = "COLLECT " + difference.ToString()  + " MORE FRAGMENT TO UNLOCK THE NEXT LEVEL";
			}
			Invoke("hideObjectiveText", 4f);
		}
	}
	
	public void showObjectiveText(){
		if(objectiveLabel != null){
			objectiveLabel.gameObject.SetActive(true);
		}
	}
	
	public void hideObjectiveText(){
		if(objectiveLabel != null){
			objectiveLabel.gameObject.SetActive(false);
		}
	}
	
	void checkVR(){
		// Switches player one to VR only when the VRMode pref is 5 and the next-level object marks
		// a non-coop level. Scenes without that object never switch.
		if(PlayerPrefs.GetInt("VRMode") == 5 && nextLevelObjComp != null && nextLevelObjComp.isCoopLevel == false){
			FPSController.setVRMode();
		}
	}
	
	void startAudio(){
		
	}
	
	//OUYA
	public void OuyaMenuButtonUp ()
	{
	}
	//END OUYA
	
	
	public void glitchFound(){
		glitchesResolved++;
	}
	
	void grabOldData(){
		// Missing keys read as 0, which saveBestTime treats as no record yet.
		bestPreviousTime = PlayerPrefs.GetFloat(Application.loadedLevelName+timeSaveTag);
		bestPreviousGlitches = PlayerPrefs.GetInt(Application.loadedLevelName+glitchSaveTag);
		targetTime = PlayerPrefs.GetFloat(Application.loadedLevelName+targetTimeTag);
	}
	
	public void findObjects(){
		if(GameObject.FindGameObjectWithTag("polarityHUD")){
			polarityHUD = GameObject.FindGameObjectWithTag("polarityHUD");
		}
		if(GameObject.FindGameObjectWithTag("IAPLevel")){
			IAPLevel = GameObject.FindGameObjectWithTag("IAPLevel");
		}
		if(GameObject.FindGameObjectWithTag("resultManager")){
			resultManager = GameObject.FindGameObjectWithTag("resultManager").GetComponent<resultManager>();
			resultHandler = GameObject.FindGameObjectWithTag("resultManager").GetComponent<CL_MenuHandler>();
		}
		if(GameObject.FindGameObjectWithTag("HUDManager")){
			HUDManager = GameObject.FindGameObjectWithTag("HUDManager").GetComponent<CL_HUDManager>();
		}
		if(GameObject.FindGameObjectWithTag("endLevelCam")){
			endLevelCam =  GameObject.FindGameObjectWithTag("endLevelCam").GetComponent<Camera>();
		}
		if(GameObject.FindGameObjectWithTag("Player")){
			FPSController =  GameObject.FindGameObjectWithTag("Player").GetComponent<CL_FPSController>();
		}
		if(GameObject.FindGameObjectWithTag("Player2")){
			FPSController2 =  GameObject.FindGameObjectWithTag("Player2").GetComponent<CL_FPSController>();
		}
		if(GameObject.FindGameObjectWithTag("_root")){
			root =  GameObject.FindGameObjectWithTag("_root").transform;
		}
	}
	
	public void clearData(){//clear the save on the current level
		// Zeroes the three per-level keys. The debug path in Update then calls grabOldData so the
		// in-memory records match.
		PlayerPrefs.SetFloat(Application.loadedLevelName+timeSaveTag, 0);
		PlayerPrefs.SetFloat(Application.loadedLevelName+glitchSaveTag, 0);
		PlayerPrefs.SetFloat(Application.loadedLevelName+targetTimeTag, 0);
	}
	
	public void saveData(){
		saveBestTime();
		saveBestGlitches();
	}
	
	public void saveBestTime(){
		// A stored 0 means no time yet, so any time is saved. Otherwise only a faster time
		// replaces it; for example, a best of 95 s and a run of 88 s saves 88.
		if(bestPreviousTime == 0){
			PlayerPrefs.SetFloat(Application.loadedLevelName+timeSaveTag, timeTaken);
		}else if(timeTaken < bestPreviousTime){
			PlayerPrefs.SetFloat(Application.loadedLevelName+timeSaveTag, timeTaken);
		}
		PlayerPrefs.Save();
	}
	
	public void saveBestGlitches(){
		// Keeps the highest glitch count; a tie leaves the record unchanged.
		if(bestPreviousGlitches < glitchesResolved){
			PlayerPrefs.SetInt(Application.loadedLevelName+glitchSaveTag, glitchesResolved);
		}
		PlayerPrefs.Save();
	}
	
	
	void dealWithAchievements(){
		if(m_SteamStatsAndAchievements  != null){
			// Because this is an else-if chain, at most one achievement unlocks per level end.
			if(isFirstCoop == true){
				m_SteamStatsAndAchievements.unlockFirstCoop();
			}
			else if(isLastCoop == true){
				m_SteamStatsAndAchievements.unlockFinCoop();
			}
			else if(isLastBonus == true){
				m_SteamStatsAndAchievements.unlockFinBonus();
			}
			else if(isLastSingle == true){
				m_SteamStatsAndAchievements.unlockFinSingle();
			}
		}
	}
	
	/// <summary>
	/// Both branches hide the HUD, show results, activate the result menu and switch to
	/// endLevelCam. Only the non-versus branch handles achievements, saving and the next-level
	/// button.
	/// </summary>
	public void endTheGame(){
		if(FPSController2 != null){
			FPSController2.polarityIndicator.gameObject.SetActive(false);
		}
		
		if(isVsMode == true){
			polarityHUD.BroadcastMessage("hideNGUI", SendMessageOptions.DontRequireReceiver);
			FPSController.forceStopSFX();
			HUDManager.showResults();
			resultManager.showResults();
			resultHandler.setAsActive();
			if(Camera.main != null){
				Camera.main.enabled = false;
			}
			endLevelCam.enabled = true;
			gameEnded = true;
			HUDManager.hideInverterHUD();
			AudioController.Play("WinTrack1");
		}
		else{
			dealWithAchievements();
			// Saves the new running total. setNextLevelButton below compares the same sum,
			// currentTotalData + totalFragmentsCollected, against the requirement.
			setSavedData(currentTotalData + totalFragmentsCollected);
			polarityHUD.BroadcastMessage("hideNGUI", SendMessageOptions.DontRequireReceiver);
			FPSController.forceStopSFX();
			HUDManager.showResults();
			resultManager.showResults();
			if(GameObject.FindGameObjectWithTag("nextLevelLabel")){
				nextLevelLabel = GameObject.FindGameObjectWithTag("nextLevelLabel").GetComponent<UILabel>();
			}
			setNextLevelButton();
			resultManager.updateCompletedTime(timeCountDisplay);
			resultManager.updateGlitchResults(glitchesResolved);
			saveData();
			resultHandler.setAsActive();
			// Camera.main may already be null. The main camera is disabled so that endLevelCam,
			// enabled next, replaces its view.
			if(Camera.main != null){
				Camera.main.enabled = false;
			}
			endLevelCam.enabled = true;
			gameEnded = true;
			HUDManager.hideInverterHUD();
			AudioController.Play("WinTrack1");
		}
	}
	
	/// <summary>
	/// Runs one second after Start. Coop and single-player totals live under separate keys, chosen
	/// by the next-level object's isCoopLevel. Without that object, currentTotalData stays 0.
	/// </summary>
	public void getSavedFragmentDemo(){ //pickup from save
		if(nextLevelObjComp != null){
			if(nextLevelObjComp.isCoopLevel == true){
				currentTotalData = PlayerPrefs.GetInt("currentTotalCoopGlitches");
			}
			else{
				currentTotalData = PlayerPrefs.GetInt("currentTotalGlitches");
			}
		}	
		else{
			Debug.Log("no next level obj in scene");
		}
	}
	
	/// <summary>
	/// Writes to the same key getSavedFragmentDemo reads, falling back to the single-player key
	/// when there is no next-level object.
	/// </summary>
	public void setSavedData(int total){
		if(nextLevelObjComp != null){
			if(nextLevelObjComp.isCoopLevel == true){
				PlayerPrefs.SetInt("currentTotalCoopGlitches", total);
			}
			else{
				PlayerPrefs.SetInt("currentTotalGlitches", total);
			}
		}
		else{//just save as glitches. non-coop
			PlayerPrefs.SetInt("currentTotalGlitches", total);
		}
	}
	
	/// <summary>
	/// With an IAPLevel present, an unowned game requests a purchase instead of loading. In every
	/// other case, loading also needs canGoToNextLevel, which only setNextLevelButton sets true.
	/// </summary>
	public void nextLevelButtonPressed(){
		if(IAPLevel != null){
			if(IAPLevel.GetComponent<IAP_Level>().gameIsOwned == true){
				if(canGoToNextLevel == true){
					Application.LoadLevel(nextLevelLoadName);
				}
			}
			else{
				IAPLevel.SendMessage("requestFullGamePurchase", SendMessageOptions.DontRequireReceiver);
			}
		}
		else{
			if(canGoToNextLevel == true){
				Application.LoadLevel(nextLevelLoadName);
			}
		}
	}
	
	/// <summary>
	/// Sets canGoToNextLevel and the button text from the fragment sum. For example, a requirement
	/// of 20 with 12 saved and 5 collected gives 17, so the label reads LOCKED - 3 MORE FRAGMENTS
	/// REQUIRED. On the unowned-game path, canGoToNextLevel is left as it was.
	/// </summary>
	public void setNextLevelButton(){
		if(IAPLevel != null){
			if(IAPLevel.GetComponent<IAP_Level>().gameIsOwned == true){
				if(currentTotalData + totalFragmentsCollected >= dataToUnlockNextLevel){
					//next level is accessible
					Debug.Log("next Level accessible");
					nextLevelLabel.text = "NEXT LEVEL";
					canGoToNextLevel = true;
				}
				else{
					if(nextLevelLabel != null){
						// Shrinks the label to 60% of its current scale. The non-IAP path instead
						// sets a fixed scale of 19 by 19.
						nextLevelLabel.transform.localScale = new Vector3(nextLevelLabel.transform.localScale.x * .6f, nextLevelLabel.transform.localScale.y * .6f, nextLevelLabel.transform.localScale.z * .6f);
					}
					int requiredAmount = dataToUnlockNextLevel-(currentTotalData + +totalFragmentsCollected);
					//collect more data
					if(nextLevelLabel != null){
						nextLevelLabel.text = "LOCKED - " + requiredAmount + " MORE FRAGMENTS REQUIRED";
					}
					canGoToNextLevel = false;
				}
			}
			else{
				//not full game
				nextLevelLabel.text = "BUY THE FULL GAME";
			}
		}
		else{
			if(currentTotalData + totalFragmentsCollected >= dataToUnlockNextLevel){
				//next level is accessible
				Debug.Log("next Level accessible");
				
				if(nextLevelLabel != null){
					nextLevelLabel.text = "NEXT LEVEL";
				}
				canGoToNextLevel = true;
			}
			else{
				if(nextLevelLabel != null){
					nextLevelLabel.transform.localScale = new Vector3(19f, 19f, 0f);
				}
				int requiredAmount = dataToUnlockNextLevel-(currentTotalData + totalFragmentsCollected);
				Debug.Log("Collect more data");
				if(nextLevelLabel != null){
					nextLevelLabel.text = "LOCKED - " + requiredAmount + " MORE FRAGMENTS REQUIRED";
				}
				canGoToNextLevel = false;
			}
		}
		
		//hide label if last level
		if(lastLevel == true){
			// Deactivates the label's parent object along with its children.
			NGUITools.SetActive((this.nextLevelLabel.gameObject.transform.parent).gameObject, false);
		}
	}
	
	public void hideWaitPlayerPanels(){
		HUDManager.hidePanelCoop(waitingForPlayerScreen);
		HUDManager.hidePanelCoop(waitingForPlayerScreen2);
	}
	
	public void checkLevelFin(){
		// The flags are set by the exit triggers and not reset here, so the level ends on the
		// later arrival, whichever player it is.
		if(p1fin && p2fin){
			hideWaitPlayerPanels();
			endTheGame();
		}
	}
	
	/// <summary>
	/// Single-player levels end immediately. Coop levels show player one's waiting panel and end
	/// only once player two has also arrived.
	/// </summary>
	public void enteredExitTriggerP1(){
		if(!isCoopLevel){
			endTheGame();
		}else{
			HUDManager.showPanelP1(waitingForPlayerScreen);
			p1fin = true;
			checkLevelFin();
		}
		
	}
	
	/// <summary>
	/// Has no coop check, unlike the player-one handler.
	/// </summary>
	public void enteredExitTriggerP2(){
		HUDManager.showPanelP2(waitingForPlayerScreen2);
		p2fin = true;
		checkLevelFin();
	}
	
	public void releaseTutorialHold(){
		tutorialHold = false;
	}
	
	/// <summary>
	/// Pauses through the HUD's time freeze and mutes the CL_SFX category; finishedTutorial
	/// reverses each step, so the two calls must be paired. The cursor is unlocked only when
	/// lockCursor is false.
	/// </summary>
	public void showTutorialPanel(GameObject tutorialPanel){
		tutorialMode = true;
		if(lockCursor == false){
			Screen.lockCursor = false;
		}
		
		AudioController.SetCategoryVolume("CL_SFX", 0f);
		FPSController.canJump = false;
		currentTutorialPanel = tutorialPanel;
		HUDManager.freezeTimeScale();
		HUDManager.showPanel(currentTutorialPanel);
		HUDManager.hideInverterHUD();
		HUDManager.hideCrossHairs();
		HUDManager.isPaused = true;
	}
	
	public void finishedTutorial(){
		Screen.lockCursor = true;
		Time.timeScale = 1f;
		HUDManager.enableVsticks();
		
		// Restores effects volume unless the sfx pref is -1.
		if(PlayerPrefs.GetInt("sfx") != -1){
			AudioController.SetCategoryVolume("CL_SFX", 1f);
		}
		
		HUDManager.hidePanel(currentTutorialPanel);
		HUDManager.showCrossHairs();
		HUDManager.showInverterHUD();
		HUDManager.isPaused = false;
		tutorialMode = false;
	}
	
	public void fragmentWasCollected(){
		totalFragmentsCollected++;
	}
	void counter(){
		timeTaken += Time.deltaTime;
	}
	

	void updateTimer(){
		// The Minutes component wraps at 60, so 3725 s shows as 02:05 with the hour dropped.
		TimeSpan t = TimeSpan.FromSeconds(timeTaken);
		timeCountDisplay = string.Format("{0:D2}:{1:D2}", t.Minutes, t.Seconds);
	}
	
	void Update(){
		// This checks the manager's own isPaused; the tutorial pause sets HUDManager.isPaused
		// instead.
		if(isPaused == false){
			counter();
			updateTimer();
		}
		
		//DEBUG
		if(debug_clearSave){
			debug_clearSave = false;
			clearData();
			grabOldData();
		}
	}
	
}
