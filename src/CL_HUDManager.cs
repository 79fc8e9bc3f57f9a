/*
 * Drives the in-game HUD: at Start it finds HUD objects by tag or name, hides the pause, result
 * and collected-data panels, then shows or hides panels, cursors and crosshairs on request.
 * Pausing runs through Pause, whose pauseTheGame, when a pause panel exists, stops audio, unlocks
 * the cursor and, a moment later, slows time almost to a stop; UnPause reverses these steps. The
 * button methods restore the time scale before loading another scene.
 */
using UnityEngine;

public class CL_HUDManager : MonoBehaviour 
{
	//objects to find at start
	public bool isDemo;
	public GameObject glitchPauseNum;
	public GameObject controlsUI;
	public GameObject bugTutPanel;
	public GameObject pausePanel;
	public GameObject resultPanel;
	public GameObject resultBG;
	public GameObject resumeButton;
	public GameObject cursor;			// scroll list cursor	
	public GameObject cursor2;			// scroll list cursor	
	public GameObject crosshair;
	public GameObject inverterUI;
	public UILabel axisOnToggle;
	public m_gameManager gameManager;
	public bool isPaused;
	public GameObject musicTrack;
	
	//private
	CL_FPSController Player;
	
	// Use this for initialization
	void Start () 
	{
		setResolution();
	
		// Restores normal time before findObjects, so the delayed hiding of the pause panel runs
		// on an ordinary clock even if time was slowed before this scene loaded.
		Time.timeScale = 1;
		findObjects();
		
		//Hide the 1/3 stuff
		hideBugsCollected ();
		
		hideP1Cursor();
		hideP2Cursor();
	}
	
	public void setResolution()
	{
		if(platformData.isConsoleStatic)
		{
			Screen.SetResolution(1280,720, true);
		}
	}
	
	void hideThePausePanel ()
	{
		hidePanel(pausePanel);
	}
	
	void findObjects ()
	{
		// Each lookup is guarded, so a value assigned in the inspector is kept when no object with
		// that tag or name exists in the scene.
		if(GameObject.FindGameObjectWithTag("glitchPauseNum"))	
		{
			glitchPauseNum = GameObject.FindGameObjectWithTag("glitchPauseNum");
		}	
		
		if(GameObject.Find("musicTrack"))	
		{
			musicTrack = GameObject.Find("musicTrack");
		}	
		
		if(GameObject.FindGameObjectWithTag("Player"))	
		{
			Player = GameObject.FindGameObjectWithTag("Player").GetComponent<CL_FPSController>();	
		}	
		
		if(GameObject.Find("bugTutPanel"))
		{
			bugTutPanel = GameObject.Find("bugTutPanel");
		}	
		
		if(GameObject.FindGameObjectWithTag("pausePanel"))	
		{	
			pausePanel = GameObject.FindGameObjectWithTag("pausePanel");	
			// The pause panel is hidden after a 0.2 second delay, while the result panel below is
			// hidden at once.
			Invoke("hideThePausePanel", 0.2f);
		}	
		
		if(GameObject.FindGameObjectWithTag("resultPanel"))	
		{	
			resultPanel = GameObject.FindGameObjectWithTag("resultPanel");	
			hidePanel(resultPanel);
		}
		
		if(GameObject.FindGameObjectWithTag("gameManager"))	
		{	
			gameManager = GameObject.FindGameObjectWithTag("gameManager").GetComponent<m_gameManager>();	
		}	
		
		if(GameObject.FindGameObjectWithTag("cursor"))	
		{
			cursor			= GameObject.FindGameObjectWithTag("cursor");
		}	
		
		if(GameObject.FindGameObjectWithTag("cursor2"))	
		{
			cursor2			= GameObject.FindGameObjectWithTag("cursor2");
		}     
		
		if(GameObject.FindGameObjectWithTag("crosshair"))	
		{
			crosshair		= GameObject.FindGameObjectWithTag("crosshair");
		}     
		
		if(GameObject.FindGameObjectWithTag("playerPolarityHUD"))	
		{
			inverterUI 		= GameObject.FindGameObjectWithTag("playerPolarityHUD");
		}
	}
	
	public void showInverterHUD ()
	{
		NGUITools.SetActive(inverterUI, true);
	}
	
	public void hideInverterHUD()
	{
		NGUITools.SetActive(inverterUI, false);
	}
	
	public void showResults ()
	{
		showPanel (resultPanel);
		hideCrossHairs();
		Screen.lockCursor = false;
	}
	
	
	public void showP1Cursor ()
	{
		if(!isPaused)
		{
			NGUITools.SetActive (cursor, true);
		}
	}
	
	public void showP2Cursor ()
	{
		if(! isPaused)
		{
			NGUITools.SetActive (cursor2, true);
		}
	}
	
	public void hideP1Cursor ()
	{
		if(!isPaused)
		{
			NGUITools.SetActive (cursor, false);
		}
	}
	public void hideP2Cursor ()
	{
		if(!isPaused)
		{
			NGUITools.SetActive (cursor2, false);
		}
	}
	
	public void showPanelP1 (GameObject a)
	{
		a.GetComponent<UIPanel>().enabled = true;
		NGUITools.SetActive(a, true);
	}
	
	public void showPanelP2 (GameObject a)
	{
		a.GetComponent<UIPanel>().enabled = true;
		NGUITools.SetActive(a, true);
	}
	
	public void showPanel (GameObject a)
	{
		NGUITools.SetActive(a, true);
		a.transform.position = Vector3.zero;
	}
	
	public void hidePanelCoop(GameObject a)
	{
		a.transform.position = new Vector3 (-2000, 0, 0);
	}
	
	/// <summary>
	/// Hiding both deactivates the panel and moves it to x = -2000; showPanel undoes both, and
	/// hidePanelCoop only moves it while leaving it active.
	/// </summary>
	public void hidePanel (GameObject a)
	{
		NGUITools.SetActive(a, false);
		a.transform.position = new Vector3 (-2000, 0, 0);
	}
	
	public void pauseTheGame ()
	{
		if (pausePanel)
		{
			freezeTimeScale();
			
			AudioListener.pause = true;
			
			gameManager.isPaused = true;
			
			Screen.lockCursor = false;
		}
	}
	
	void unPauseTheGame ()
	{
		AudioListener.pause = false;
		Screen.lockCursor = true;
		if(musicTrack)
		{
			musicTrack.GetComponent<CL_MusicTrack>().checkYourUpdate();
		}
		enableVsticks();
		Time.timeScale = 1;
		isPaused = false;
		gameManager.isPaused = false;
	}
	
	public void freezeTimeScale ()
	{
		disableVsticks();
		// The sticks are disabled at once, but time is only slowed, and isPaused only set, when
		// nowFreezeTime runs 0.01 seconds later, so decidePause still sees the game as running
		// during that gap.
		Invoke("nowFreezeTime", 0.01f);
	}	
	
	public void showWaitForPlayer ()
	{
	}
	
	public void nowFreezeTime ()
	{	
		// A near-zero scale rather than 0: one real second advances game time by 0.0005 seconds.
		Time.timeScale = 0.0005f;
		isPaused = true;
	}
	
	public void disableVsticks ()
	{
		// Relies on findObjects having found the Player-tagged controller; the sticks are only
		// touched when that player uses virtual controls.
		if(Player.virtualControls)
		{
			Player.virtualLeftJoystick.isEnabled = false;
			Player.virtualRightJoystick.isEnabled = false;
		}
	}
	
	public void enableVsticks ()
	{
		if(Player.virtualControls)
		{
			Player.virtualLeftJoystick.isEnabled = true;
			Player.virtualRightJoystick.isEnabled = true;
		}
	}
	
	void showBugTutorial ()
	{
		if(bugTutPanel)
		{
			showPanel(bugTutPanel);
			pauseTheGame();
		}
	}
	
	public void hideCrossHairs ()
	{
		NGUITools.SetActive (crosshair, false);
	}
	
	public void showCrossHairs ()
	{
		NGUITools.SetActive (crosshair, true);
	}
	
	public void UnPause ()
	{
	
		gameManager.hideObjectiveText();
		showCrossHairs();
		hideBugsCollected();
		
		unPauseTheGame();
		
		if(pausePanel)
		{
			hidePanel(pausePanel);
		}
		else
		{
			Debug.Log("No pause HUD found");
		}
	}
	
	public void decidePause ()
	{
		if(! isPaused)
		{
			Pause();
		}
		else
		{
			UnPause();
		}

	}	
	
	public void showBugsCollected ()
	{
		if(glitchPauseNum)
		{
			glitchPauseNum.SetActive(true);
			// For example, with two fragments collected the label reads DATA COLLECTED 2/3; the
			// denominator is fixed at 3.
			glitchPauseNum.GetComponent<UILabel>().text = "DATA COLLECTED " + gameManager.totalFragmentsCollected.ToString() + "/3";
		}
	}
	
	public void hideBugsCollected ()
	{
		if(glitchPauseNum)
		{
			glitchPauseNum.SetActive(false);
		}
	}
	
	public void Pause ()
	{
	
		gameManager.showObjectiveText();
		
		if(axisOnToggle)
			axisOnToggle.gameObject.SetActive(true);
		
		showBugsCollected();
		hideCrossHairs();
		if (pausePanel)
		{	
			showPanel(pausePanel);
			
			// Hands menu input to the pause panel's CL_MenuHandler, so the pause panel must carry
			// that component.
			pausePanel.GetComponent<CL_MenuHandler>().setAsActive();
		}
		else
		{
			Debug.Log ("No pause HUD found");
		}
		
		pauseTheGame();
	}	
	
	
	// -------------------------  BUTTON METHODS ------------------------------
	void levelSelect ()
	{
		Time.timeScale = 1;
		//set the last level to current level when pausing
		if(gameManager.nextLevelObjComp)
		{
			if(gameManager.nextLevelObjComp.isCoopLevel)
			{
				PlayerPrefs.SetInt ("levelSelect" , 3);
			}
			else if (gameManager.nextLevelObjComp.isExpansionLevel)
			{
				PlayerPrefs.SetInt ("levelSelect" , 2);
			}
			else
			{
				PlayerPrefs.SetInt ("levelSelect" , 1);
			}
		}
		
		if(isDemo)
		{
			Application.LoadLevel("FrontEndDemo");
		}
		else
		{
			// Outside the demo the player's FPS controller object is destroyed before the front
			// end scene is loaded.
			Destroy (gameManager.FPSController.gameObject);
			Application.LoadLevel("FrontEnd");
		}
		
	}

	void quitGame ()
	{
		Time.timeScale = 1;
		
		if(isDemo)
		{
			Application.LoadLevel("FrontEndDemo");
		}
		else
		{
			Destroy (gameManager.FPSController.gameObject);
			Application.LoadLevel("FrontEnd");
		}
	}

	void restartLevel ()
	{
		enableVsticks();
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void hideBugTutorial ()
	{
		if(bugTutPanel)
		{
			hidePanel(bugTutPanel);
			unPauseTheGame();
		}
	}
	
	void showPauseMenu ()
	{
		
	}
	
	void hidePauseMenu ()
	{
		
	}
}
