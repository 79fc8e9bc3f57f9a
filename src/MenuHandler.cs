/*
 * Reads controller input for a menu through Unity's joystick axes and key codes, and pauses or
 * resumes the game when the Ouya SDK reports it. Start registers this object as pause and resume
 * listener and OnDestroy unregisters it, so the pair must stay together. Each frame checkInput
 * watches the d-pad and moves the highlighted entry in MainMenuItems by sending OnHover true to
 * the new button and false to the old one.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class UIButtonItem
{
		public UIButton button;
	
	
}

public class MenuHandler : MonoBehaviour,
OuyaSDK.IPauseListener, 
OuyaSDK.IResumeListener 
{
		/// <summary>
		/// The only player whose input checkInput reads.
		/// </summary>
		private OuyaSDK.OuyaPlayer m_player = OuyaSDK.OuyaPlayer.player1;
		public bool isPaused;
		public enum LSMoveDirections
		{
			LEFT, RIGHT, UP, DOWN, NONE
		}
		
		private LSMoveDirections m_lsMove = LSMoveDirections.NONE;
		
		[SerializeField]
		public	List<UIButtonItem> MainMenuItems;
		private Vector2 m_pointLS = new Vector2(0f, 0f);
		private bool mlsBoolDown = false;
		private int m_mainMenuSelectedIndex = 0;
		
		// Use this for initialization
		void Start () 
		{
			OuyaSDK.registerPauseListener(this);
			OuyaSDK.registerResumeListener(this);
		}

		//since I didn't make my own lib when making this menu.
		public float GetAxis(string ouyaMapping, OuyaSDK.OuyaPlayer player)
		{
				// Names follow the pattern Joy{n} Axis {k}, where n is the player's enum value;
				// for example "LT" maps to axis 9. Each name must exist in the input settings for
				// Input.GetAxis to accept it.
				string axisMapping = string.Empty;
				switch (ouyaMapping)
				{
						case "LX":
								axisMapping = string.Format("Joy{0} Axis 1", (int)player);
								break;
						case "LY":
								axisMapping = string.Format("Joy{0} Axis 2", (int)player);
								break;
						case "RX":
								axisMapping = string.Format("Joy{0} Axis 3", (int)player);
								break;
						case "RY":
								axisMapping = string.Format("Joy{0} Axis 4", (int)player);
								break;
						case "LT":
								axisMapping = string.Format("Joy{0} Axis 9", (int)player);
								break;
						case "RT":
								axisMapping = string.Format("Joy{0} Axis 10", (int)player);
								break;
						default:
								// Unknown mapping names read as no input.
								return 0f;
				}
				return Input.GetAxis(axisMapping);
		}
		
		public string GetKeyCode(OuyaSDK.OuyaPlayer player, int buttonNum)
		{
				switch (player)
				{
						case OuyaSDK.OuyaPlayer.player1:
								return string.Format("JoystickButton{0}", buttonNum);
						case OuyaSDK.OuyaPlayer.player2:
						case OuyaSDK.OuyaPlayer.player3:
						case OuyaSDK.OuyaPlayer.player4:
						case OuyaSDK.OuyaPlayer.player5:
						case OuyaSDK.OuyaPlayer.player6:
						case OuyaSDK.OuyaPlayer.player7:
						case OuyaSDK.OuyaPlayer.player8:
								// Players after the first use a numbered joystick name one below
								// their enum value, while player1 uses the generic name that reads
								// any joystick.
								return string.Format("Joystick{0}Button{1}", (int) player - 1, buttonNum);
						default:
								return string.Empty;
				}
		}
		
		private bool GetButton(OuyaSDK.OuyaPlayer player, int buttonNum)
		{
				string keyCode = GetKeyCode(player, buttonNum);
				if (string.IsNullOrEmpty(keyCode))
				{ 
						// An empty name means the player had no mapping, so it reads as not
						// pressed instead of reaching Enum.Parse.
						return false; 
				}
				// The name must match a KeyCode member, or Enum.Parse throws. GetKeyDown is
				// true only on the frame the button goes down.
				KeyCode key = (KeyCode)System.Enum.Parse(typeof(KeyCode), keyCode); 
				return Input.GetKeyDown(key); 
				
		}
		
		public bool GetButton(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
		{
				// Turns each logical Ouya button into a joystick button number; any key not listed
				// reads as not pressed.
				switch (keyCode)
				{
						case OuyaSDK.KeyEnum.BUTTON_LB:
								return GetButton(player, 4);
						case OuyaSDK.KeyEnum.BUTTON_RB:
								return GetButton(player, 5);
						case OuyaSDK.KeyEnum.BUTTON_O:
								return GetButton(player, 0);
						case OuyaSDK.KeyEnum.BUTTON_U:
								return GetButton(player, 1);
						case OuyaSDK.KeyEnum.BUTTON_Y:
								return GetButton(player, 2);
						case OuyaSDK.KeyEnum.BUTTON_A:
								return GetButton(player, 3);
						case OuyaSDK.KeyEnum.BUTTON_L3:
								return GetButton(player, 6);
						case OuyaSDK.KeyEnum.BUTTON_R3:
								return GetButton(player, 7);
						case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
								return GetButton(player, 8);
						case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
								return GetButton(player, 9);
						case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
								return GetButton(player, 10);
						case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
								return GetButton(player, 11);
						case OuyaSDK.KeyEnum.BUTTON_LT:
								return GetButton(player, 12);
						case OuyaSDK.KeyEnum.BUTTON_RT:
								return GetButton(player, 13);
						default:
								return false;
				}
		}

		public void setResume()
		{
			
			m_mainMenuSelectedIndex = 0;
			// Needs at least one entry in MainMenuItems.
			UIButton button = MainMenuItems[0].button;
			button.SendMessage("OnHover", true);
		}
		
		
		public void checkInput()
		{
			
			// The index check keeps the decrement from going below 0.
			if (GetButton(m_player, OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN) 
			    && m_mainMenuSelectedIndex > 0
			    )
			{
				
				//Get Current button
				UIButton button = MainMenuItems[m_mainMenuSelectedIndex].button;
				
				m_mainMenuSelectedIndex--;
				
				//Get Next button
				UIButton nextButton = MainMenuItems[m_mainMenuSelectedIndex].button;
				nextButton.SendMessage("OnHover", true);
				// The new button is highlighted before the old one is cleared.
				button.SendMessage("OnHover", false);
			}
		}
		
		
		private LSMoveDirections moveDirection(Vector2 point)
		{
			LSMoveDirections move = LSMoveDirections.NONE;
			
			// The y tests run after the x tests and overwrite them, so a point of (0.5, 0.5) gives
			// UP; only points within 0.25 on both axes give NONE.
			if(point.x > 0.25f)
			{
				move = LSMoveDirections.LEFT;
			}
			else if(point.x < - 0.25f)
			{
				move = LSMoveDirections.RIGHT;
			}
			
			
			if(point.y > 0.25f)
			{
				move = LSMoveDirections.UP;
			}
			else if(point.y < - 0.25f)
			{
				move = LSMoveDirections.DOWN;
			}

			return move;
		}
		
		
		// Update is called once per frame
		public void Update () 
		{
			checkInput();

			
		}
		
		
		
		
		
		public void OuyaOnPause() {
			Camera.main.audio.Pause();
			// A time scale of 0 stops scaled time, and resume puts it back to 1, not to any
			// earlier value.
			Time.timeScale = 0;
		}
		
		public void OuyaOnResume() {
			Camera.main.audio.Play();
			Time.timeScale = 1;
		} 



		public void OnClickExit () 
		{
				m_mainMenuSelectedIndex = 5;
		}


		void OnDestroy()
		{
			OuyaSDK.unregisterPauseListener(this);
			OuyaSDK.unregisterResumeListener(this);
		}
		
}
