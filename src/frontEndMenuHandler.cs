/*
 * Tracks the main-menu selection and polls player one's left stick, and stops or restarts music
 * and game time through the Ouya pause and resume callbacks registered in Start and removed in
 * OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using static OuyaSDK;

[System.Serializable]
public class frontEndMenuHandler : MonoBehaviour,IPauseListener,IResumeListener{
	
	/// <summary>
	/// ///////////////////////////////VARIABLES////////////////////////////////////////////
	/// </summary>
	
	public bool isPaused = false;
	[SerializeField]
	public List<UIButtonItem>MainMenuItems;
	private Vector2 m_pointLS;
	private bool mlsBoolDown;
	public UIButton backButton;
	public GameObject buyFullGameButton;
	public bool FullGameButtonGone  = false;
	private int m_mainMenuSelectedIndex;
	
	public enum LSMoveDirections
	{
		LEFT,
		RIGHT, 
		UP,
		DOWN,
		NONE
	}
	
	private LSMoveDirections m_lsMove = LSMoveDirections.NONE;
	
	
	
	// Use this for initialization
	void Start () {
		// Time.timeScale persists across scene loads, so a 0 left by OuyaOnPause would otherwise
		// freeze this menu.
		Time.timeScale = 1;
		registerPauseListener(this);
		registerResumeListener(this);
	}
	
	public void hideUnlockFullGameButton(){
	 	// Removal is by position: the unlock entry must sit at index 3, and each call removes
	 	// whatever is there.
	 	MainMenuItems.RemoveAt(3);
		FullGameButtonGone = true;
	}
	
	
	public void setResume(){
		m_mainMenuSelectedIndex = 0;
		var butt0 = MainMenuItems[0].button;
		butt0.SendMessage("OnHover", true);
	}

	void FixedUpdate()
	{
		if(FullGameButtonGone){
			// Only indices 0 to 2 remain after removal, so 3 or more, such as 5 from OnClickExit,
			// drops to 2 and hover moves from item 1 to item 2.
			if(m_mainMenuSelectedIndex >=3){
				m_mainMenuSelectedIndex = 2;
				var butt0 = MainMenuItems[1].button;
			   	var butt1 = MainMenuItems[2].button;
		
				butt1.SendMessage("OnHover", true);
				butt0.SendMessage("OnHover", false);
			}
		}
		
		///GET ANY LEFT STICK MOVEMENTS
		m_pointLS = new Vector2(OuyaExampleCommon.GetAxis(KeyEnum.LeftJoystickX, OuyaPlayer.player1),
		                        OuyaExampleCommon.GetAxis(KeyEnum.LeftJoystickY, OuyaPlayer.player1));
		
		m_lsMove = moveDirection(m_pointLS);
		
		// Latches once per push up or down; it clears only when the stick returns to NONE.
		if(m_lsMove == LSMoveDirections.UP && !mlsBoolDown){
		   	mlsBoolDown = true;
			
		}else if(m_lsMove == LSMoveDirections.DOWN && !mlsBoolDown){
			   mlsBoolDown = true;
			
		}
		
		
		
		if(m_lsMove == LSMoveDirections.NONE)
		{
			mlsBoolDown = false;	
		}
		
	}
	
	
	private LSMoveDirections moveDirection(Vector2 point)
	{
		LSMoveDirections tmpMove = LSMoveDirections.NONE;
		
		// Dead zone is ±0.25; y is tested last and overrides x, so (0.5, 0.5) gives UP.
		if(point.x > 0.25f)
			tmpMove = LSMoveDirections.LEFT;
		else if(point.x < -0.25f)
			tmpMove = LSMoveDirections.RIGHT;
		
		if(point.y > 0.25f)
			tmpMove = LSMoveDirections.UP;
		else if(point.y < -0.25f)
			tmpMove = LSMoveDirections.DOWN;
		
		return tmpMove;
	}
	
	
	public void OuyaOnPause(){
		Camera.main.GetComponent<AudioSource>().Pause();	
		Time.timeScale = 0;
	}
	
	public void OuyaOnResume(){
		Camera.main.GetComponent<AudioSource>().Play();
		Time.timeScale = 1;
		
	}
	
	public void OnClickExit(){
		m_mainMenuSelectedIndex = 5;
	}
	
	void OnDestroy()
	{
		unregisterPauseListener(this);
		unregisterResumeListener(this);
	}
}
