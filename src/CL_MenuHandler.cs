/*
 * Moves a highlight through a menu of CL_ButtonSelecter entries linked by their up and down
 * neighbours, and fires the highlighted one. setAsActive resets the highlight to origButton and
 * turns input on; while iAmActive is true, Update reads the arrows, Return, the jump buttons, the
 * d-pad axis and the left stick. Moving activates the neighbour and deactivates the current entry.
 * Activating broadcasts setInactive to the whole menu, then sends Send to the current entry.
 */
using UnityEngine;

public class CL_MenuHandler : MonoBehaviour {

	private const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player01;
	public CL_ButtonSelecter origButton;
	/// <summary>
	/// Entry that moves and activateButton act on; Start and setOrigButtonActive reset it to
	/// origButton.
	/// </summary>
	public CL_ButtonSelecter currentButton;
	public UILabel codeLabel;
	
	public bool canMoveUp = true;
	public bool canMoveDown = true;
	public bool activeButtonCanPress = true;
	/// <summary>
	/// True while the d-pad axis reads exactly 0; a push moves once and clears it, so holding the
	/// pad moves only one step.
	/// </summary>
	public bool dPadNeutral = true;
	
	
	/// <summary>
	/// Reads the per-player axis named Joy{n} Axis k for the stick and trigger names; any other
	/// name returns 0.
	/// </summary>
	public float GetAxis(string ouyaMapping, OuyaSDK.OuyaPlayer player)
	{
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

			return 0;
		}

		return Input.GetAxis(axisMapping);
	}

	/// <summary>
	/// player01 gets JoystickButton{n}, players 2 to 8 get Joystick{value-1}Button{n}, and any
	/// other player gets an empty string, which reads as not pressed.
	/// </summary>
	public string GetKeyCode(OuyaSDK.OuyaPlayer player, int buttonNum)
	{
		switch (player)
		{
		case OuyaSDK.OuyaPlayer.player01: 
			return string.Format("JoystickButton{0}", buttonNum);
		case OuyaSDK.OuyaPlayer.player02:
		case OuyaSDK.OuyaPlayer.player03:
		case OuyaSDK.OuyaPlayer.player04:
		case OuyaSDK.OuyaPlayer.player05:
		case OuyaSDK.OuyaPlayer.player06:
		case OuyaSDK.OuyaPlayer.player07:
		case OuyaSDK.OuyaPlayer.player08:
			return string.Format("Joystick{0}Button{1}", ((int)player - 1), buttonNum);
		default:	
			return string.Empty;
		}
	}

	/// <summary>
	/// Reports only the frame a button goes down.
	/// </summary>
	private bool GetButtonCode(OuyaSDK.OuyaPlayer player, int buttonNum)
	{
		string keyCode = GetKeyCode(player, buttonNum);
		
		if (string.IsNullOrEmpty(keyCode))
		{
			return false;
		}
		
		// Throws if the built name is not a KeyCode member.
		KeyCode ouyaKeyCode = (KeyCode)System.Enum.Parse(typeof(KeyCode), keyCode);
		
		return Input.GetKeyDown(ouyaKeyCode);
	}

	/// <summary>
	/// Maps named pad buttons to joystick indices, for example L1 to 4 and R2 to 13; keys that are
	/// not listed return false.
	/// </summary>
	public bool GetButton(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
	{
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
		case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
			return GetButtonCode(player, 8);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
			return GetButtonCode(player, 9);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
			return GetButtonCode(player, 10);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
			return GetButtonCode(player, 11);
		case OuyaSDK.KeyEnum.BUTTON_L2:
			return GetButtonCode(player, 12);
		case OuyaSDK.KeyEnum.BUTTON_R2:
			return GetButtonCode(player, 13);
		// START uses button index 82, so "JoystickButton82" must exist in KeyCode. Only this
		// method handles START.
		case OuyaSDK.KeyEnum.BUTTON_START:
			return GetButtonCode(player, 82);
		default:
			return false;
		}
	}

	private bool GetButtonUp(OuyaSDK.OuyaPlayer player, int buttonNum)
	{
		string keyCode = GetKeyCode(player, buttonNum);
		
		if (string.IsNullOrEmpty(keyCode))
		{
			return false;
		}
		
		KeyCode ouyaKeyCode = (KeyCode)System.Enum.Parse(typeof(KeyCode), keyCode);
		
		return Input.GetKeyUp(ouyaKeyCode);
	}

	/// <summary>
	/// Release counterpart of GetButton, reporting the frame a mapped button comes up.
	/// </summary>
	public bool GetButtonUp(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
	{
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
		case OuyaSDK.KeyEnum.BUTTON_DPAD_UP:
			return GetButtonUp(player, 8);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN:
			return GetButtonUp(player, 9);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_LEFT:
			return GetButtonUp(player, 10);
		case OuyaSDK.KeyEnum.BUTTON_DPAD_RIGHT:
			return GetButtonUp(player, 11);
		case OuyaSDK.KeyEnum.BUTTON_L2:
			return GetButtonUp(player, 12);
		case OuyaSDK.KeyEnum.BUTTON_R2:
			return GetButtonUp(player, 13);
		default:
			return false;
		}
	}
	void Start () {
	
		// Selection starts on origButton with every entry cleared, so nothing is highlighted until
		// setOrigButtonActive runs.
		currentButton = origButton;
		deactivateAll();
	}
	/// <summary>
	/// Stick counterpart of dPadNeutral: one move per push away from 0.
	/// </summary>
	public bool leftAnalogNeutral;
	/// <summary>
	/// Set only by setAsActive and cleared by setAsinactive; Start clears the entries but leaves
	/// this flag as the inspector set it.
	/// </summary>
	public bool iAmActive;
	
	public void setOrigButtonActive()
	{
		// Clears all entries before highlighting origButton, so only one entry stays active.
		deactivateAll();
		currentButton = origButton;
		origButton.setActive();
		
	}
	
	public void setAsActive()
	{
		setOrigButtonActive();
		iAmActive = true;
	}
	
	public void setAsinactive()
	{
		deactivateAll();
		iAmActive = false;
	}
	
	public void playMoveSound()
	{
		AudioController.Play("UI Click1", 0.1f, 0, 0);
	}
	
	/// <summary>
	/// Does nothing when the current entry has no downFromMe link, so the ends of the list stop
	/// movement without a sound.
	/// </summary>
	public void moveDown()
	{	
		if(currentButton.downFromMe)
		{
			currentButton.downFromMe.setActive();
			currentButton.setInactive();
			currentButton = currentButton.downFromMe;
			playMoveSound();
		}
	}
	
	/// <summary>
	/// Same as moveDown, through the upFromMe link.
	/// </summary>
	public void moveUp()
	{
		if(currentButton.upFromMe)
		{
			currentButton.upFromMe.setActive();
			currentButton.setInactive();
			currentButton = currentButton.upFromMe;
			playMoveSound();
		}
	}
	
	
	/// <summary>
	/// Broadcasts setInactive first, so the highlight is cleared before the chosen entry receives
	/// Send; an entry without a Send receiver does nothing.
	/// </summary>
	public void activateButton()
	{
		deactivateAll();
		currentButton.SendMessage("Send",SendMessageOptions.DontRequireReceiver);
		playMoveSound();
		
	}
	
	void checkPCInput()
	{
		// Reset before the chain, so a released d-pad rearms movement in the same frame.
		if(Input.GetAxis("P1_Dpad_Y") == 0f)
		{
			dPadNeutral = true;
		}
		
		// Only the first matching input in this chain acts each frame, and keys and buttons win
		// over the d-pad axis.
		if(Input.GetKeyDown(KeyCode.DownArrow)==true)
		{
			moveDown();
		}
		else if(Input.GetKeyDown(KeyCode.UpArrow)==true)
		{
			moveUp();
		}
		else if(Input.GetKeyDown(KeyCode.Return)==true)
		{
			activateButton();
		}
		else if(Input.GetButtonDown("P1_Jump") == true)
		{
			activateButton();
		}
		else if(Input.GetButtonDown("P2_Jump") == true)
		{
			activateButton();
		}
		else if(Input.GetAxis("P1_Dpad_Y") > 0)
		{
			if(dPadNeutral == true)
			{
				dPadNeutral = false;
				moveUp();
			}
		}
		else if(Input.GetAxis("P1_Dpad_Y") < 0)
		{
			if(dPadNeutral == true)
			{
				dPadNeutral = false;
				moveDown();
			}
		}
		// The stick has its own chain and neutral flag, so the stick and another input can both
		// move the highlight in one frame.
		if(Input.GetAxis("P1HorizontalControllerY") == 0f)
		{
			leftAnalogNeutral = true;
		}
		
		if(Input.GetAxis("P1HorizontalControllerY") > 0)
		{
			if(leftAnalogNeutral == true)
			{
				leftAnalogNeutral = false;
				moveUp();
			}
		}
		else if(Input.GetAxis("P1HorizontalControllerY") < 0)
		{
			if(leftAnalogNeutral == true)
			{
				leftAnalogNeutral = false;
				moveDown();
			}
		}
	}
	void deactivateAll()
	{
		// Sends setInactive to this object and all its children; those without the method are
		// skipped.
		gameObject.BroadcastMessage("setInactive",SendMessageOptions.DontRequireReceiver);
	}
	// Update is called once per frame
	void Update () 
	{
		// Only the active menu answers keys, pad and stick.
		if(iAmActive)
		{
			checkPCInput();
		}
	}
}
