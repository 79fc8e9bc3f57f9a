/*
 * Runs an intro cutscene that steps through the linesOfText objects one at a time and then loads
 * levelToLoad. Start shows the first line. Each advance request goes to showNextText, which fades
 * out the previous line, its extra label and its sprite. After 1.5 s showNextLine places and fades
 * in the next line, and canNext reopens 0.5 s after that. Update polls keyboard, mouse and named
 * input buttons in checkInput, then the console pad in checkOuyaInput, and both feed the same
 * advance and load paths; once the fourth advance has set now, advance requests load the level
 * instead.
 */
using System;
using UnityEngine;

public class CL_Introscene : MonoBehaviour
{
	/// <summary>
	/// Pad whose O button checkOuyaInput reads.
	/// </summary>
	private const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player01;
	/// <summary>
	/// Cutscene lines in display order; each shown entry needs a CL_CutsceneLine component, since
	/// setPositionOfLine and showNextLine read it without a check.
	/// </summary>
	public GameObject[] linesOfText;
	/// <summary>
	/// Index into linesOfText of the line now on screen; each accepted advance raises it by one.
	/// </summary>
	public int currentText;
	public Transform lowLine;
	public Transform highLine;
	public Transform medLine;
	public Transform leftLine;
	public Transform spriteLoc;
	public GameObject currentLineObject;
	public CL_CutsceneLine currentCLLine;
	public GameObject linePanel;
	/// <summary>
	/// Gate against a new advance while a transition runs: cleared on each accepted advance and set
	/// again by canNextNow 0.5 s after showNextLine.
	/// </summary>
	public bool canNext = true;
	public bool isFirstTime = true;
	public bool fade;
	/// <summary>
	/// Set by canNow one second after currentText reaches 4; from then on every advance input loads
	/// the level instead.
	/// </summary>
	public bool now;
	/// <summary>
	/// Starts false, so the first frame the O button reports pressed only arms it.
	/// </summary>
	public bool canPressO;
	public GameObject loadingPanel;
	public string levelToLoad = "01_jumpAndCube";

	/// <summary>
	/// Builds a per-player axis name from the player's integer value, such as Joy{n} Axis 1 for LX,
	/// and reads it; unknown mapping names return 0 without reading input. The built name must
	/// exist as an axis in the project's input settings.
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
	/// Turns a player and button index into a KeyCode member name: player01 gets the unnumbered
	/// JoystickButton form, and later players use their value minus one, so a player whose value is
	/// 3 with button 5 gives Joystick2Button5. Any other player gives an empty string, which
	/// callers read as not pressed.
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
	
	private bool GetButton(OuyaSDK.OuyaPlayer player, int buttonNum)
	{
		string keyCode = GetKeyCode(player, buttonNum);
		
		if (string.IsNullOrEmpty(keyCode))
		{
			return false;
		}
		
		// The built name must match a KeyCode member, or Enum.Parse throws ArgumentException.
		KeyCode ouyaKeyCode = (KeyCode)Enum.Parse(typeof(KeyCode), keyCode);
		
		// GetKeyDown is true only in the frame the button goes down, not while it is held.
		return Input.GetKeyDown(ouyaKeyCode);
	}
	
	/// <summary>
	/// Maps each named pad button to its joystick button index, for example O to 0 and DPAD_UP to
	/// 8, and reports a fresh press; keys that are not listed return false.
	/// </summary>
	public bool GetButton(OuyaSDK.OuyaPlayer player, OuyaSDK.KeyEnum keyCode)
	{
		switch (keyCode)
		{
		case OuyaSDK.KeyEnum.BUTTON_L1:
			return GetButton(player, 4);
		case OuyaSDK.KeyEnum.BUTTON_R1:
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
		case OuyaSDK.KeyEnum.BUTTON_L2:
			return GetButton(player, 12);
		case OuyaSDK.KeyEnum.BUTTON_R2:
			return GetButton(player, 13);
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
		
		KeyCode ouyaKeyCode = (KeyCode)Enum.Parse(typeof(KeyCode), keyCode);
		
		// Mirrors the press check but reports the frame of release.
		return Input.GetKeyUp(ouyaKeyCode);
	}
	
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
	void Start()
	{
		// Shows the first line at once, since isFirstTime starts true.
		showNextText();
	}
	
	/// <summary>
	/// Makes every line that has a UILabel fully transparent; entries without one are skipped.
	/// </summary>
	void hideAllText()
	{
		foreach(GameObject text in linesOfText)
		{
			if((text.GetComponent<UILabel>()) != null)
			{
				text.GetComponent<UILabel>().alpha = 0f;
			}
		}
	}
	
	void canNextNow()
	{
		canNext = true;
	}
	
	/// <summary>
	/// Plays the TweenAlpha backwards, so this fades out only if the tween's from end is the
	/// transparent one; fadeInObject plays it forwards.
	/// </summary>
	void fadeOutObject(GameObject a)
	{
		a.GetComponent<TweenAlpha>().Play(false);
	}
	
	void fadeInObject(GameObject a)
	{
		a.GetComponent<TweenAlpha>().Play(true);
	}
	
	void showNextText()
	{
		// Advances stop once currentText reaches 6.
		if(currentText < 6)
		{
			if(isFirstTime == true)
			{
				setPositionOfLine(linesOfText[currentText]);
				linesOfText[currentText].GetComponent<TweenAlpha>().Play(true);
				isFirstTime = false;
			}
			else if(canNext == true)
			{
				canNext = false;
				currentText = currentText + 1;
				if(currentText == 4)
				{
					Invoke("canNow",1f);
				}
				
				// canNext comes back only through showNextLine, and that is scheduled here only
				// when the previous line exists and carries a CL_CutsceneLine.
				if(linesOfText[currentText-1] != null && linesOfText[currentText-1].GetComponent<CL_CutsceneLine>())
				{
					fadeOutObject(linesOfText[currentText-1]);
					if(linesOfText[currentText-1].GetComponent<CL_CutsceneLine>().extraLabel)
					{
						fadeOutObject(linesOfText[currentText-1].GetComponent<CL_CutsceneLine>().extraLabel);
					}
					if(linesOfText[currentText-1].GetComponent<CL_CutsceneLine>().mySprite)
					{
						iTween.FadeTo(linesOfText[currentText-1].GetComponent<CL_CutsceneLine>().mySprite,0f,1f);
					}
					// The 1.5 s delay lets the one-second sprite fade finish before the next line
					// is placed.
					Invoke("showNextLine",1.5f);
				}
			}
		}
	}
	
	public void canNow()
	{
		now = true;
	}

	
	/// <summary>
	/// Places the line at currentText, fades it and any sprite or extra label in over one second,
	/// and reopens input 0.5 s later; a null entry leaves canNext false.
	/// </summary>
	public void showNextLine()
	{
		if(linesOfText[currentText] != null)
		{
			currentLineObject = linesOfText[currentText];
			
			setPositionOfLine(currentLineObject);
			
			fadeInObject(currentLineObject);
			
			if(currentLineObject.GetComponent<CL_CutsceneLine>().mySprite)
			{
				// Sprites always go to spriteLoc, whatever the line's position flags say.
				setPositionOfSprite(currentLineObject.GetComponent<CL_CutsceneLine>().mySprite.gameObject);
				iTween.FadeTo(currentLineObject.GetComponent<CL_CutsceneLine>().mySprite,1f,1f);
			}
			if(currentLineObject.GetComponent<CL_CutsceneLine>().extraLabel)
			{
				setPositionOfLine(currentLineObject.GetComponent<CL_CutsceneLine>().extraLabel);
				iTween.FadeTo(currentLineObject.GetComponent<CL_CutsceneLine>().extraLabel,1f,1f);
			}
			
			
			Invoke("canNextNow",.5f);
			
		}
	}
	
	/// <summary>
	/// Picks a slot from the line's flags in the priority order HighLine, lowLine, leftLine,
	/// falling back to medLine, so a line with both HighLine and lowLine set goes high. Also leaves
	/// currentCLLine pointing at that component.
	/// </summary>
	public void setPositionOfLine(GameObject a)
	{
		currentCLLine = a.GetComponent<CL_CutsceneLine>();
		if(currentCLLine.HighLine == true)
		{
			a.transform.position = highLine.transform.position;
		}
		else if(currentCLLine.lowLine == true)
		{
			a.transform.position = lowLine.transform.position;
		}
		else if(currentCLLine.leftLine == true)
		{
			a.transform.position = leftLine.transform.position;
		}
		else
		{
			a.transform.position = medLine.transform.position;
		}
	}
	
	public void setPositionOfSprite(GameObject a)
	{
		a.transform.position = spriteLoc.position;
	}
	
	/// <summary>
	/// Public advance entry: loads the level once now is set, otherwise requests the next line.
	/// </summary>
	public void nexButtonPressed()
	{
		if(now == true)
		{
			moveOnToLevel();
		}
		else
		{
			showNextText();
		}
	}
	
	public void skipAllButtonPressed()
	{
		moveOnToLevel();
	}
	
	public void checkOuyaInput()
	{
		// The O check runs before canPressO is set, so the frame that first arms canPressO does
		// not advance.
		if (OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_O, player) == true && canPressO == true)//A
		{
			if(now == true)
			{
				moveOnToLevel();
			}
			else
			{
				showNextText();
			}
		}
		if(OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_O, player) == true)
		{
			canPressO = true;
		}
		
		// Y skips the cutscene at any time, regardless of now or canNext.
		if(OuyaExampleCommon.GetButton(OuyaSDK.KeyEnum.BUTTON_Y, OuyaSDK.OuyaPlayer.player01) == true)//Y
		{
			moveOnToLevel();
			
		}
	}
	
	/// <summary>
	/// Moves loadingPanel to the centre slot first and loads 0.5 s later, so the panel is in place
	/// before the load starts.
	/// </summary>
	public void moveOnToLevel()
	{
		loadingPanel.transform.position = medLine.transform.position;
		Invoke("loadTheLevel",.5f);
	}
	
	public void loadTheLevel()
	{
		Application.LoadLevel(levelToLoad);
	}
	
	public void checkInput()
	{

		// Either invert button skips. This chain is separate from the advance chain below, so a
		// skip and an advance can both run in one frame.
		if(Input.GetButtonDown("P1Invert") == true)
		{
			skipAllButtonPressed();
		}	
		else if(Input.GetButtonDown("P2Invert") == true)
		{
			skipAllButtonPressed();
		}
		// Space and the left mouse button use GetKey, which is true on every held frame, so
		// holding them keeps calling showNextText and canNext turns that into one advance per
		// transition; the jump buttons fire only on the press frame. When now is set, these paths
		// load at once, without moveOnToLevel's 0.5 s delay.
		if(Input.GetKey(KeyCode.Space) == true)//Space
		{
			if(now == true)
			{
				loadingPanel.transform.position = medLine.transform.position;
				Application.LoadLevel(levelToLoad);
			}
			else
			{
				showNextText();
			}
		}
		else if(Input.GetKey(KeyCode.Mouse0) == true)
		{
			if(now == true)
			{
				loadingPanel.transform.position = medLine.transform.position;
				Application.LoadLevel(levelToLoad);
			}
			else
			{
				showNextText();
			}
		}
		else if(Input.GetButtonDown("P1_Jump") == true)
		{
			if(now == true)
			{
				loadingPanel.transform.position = medLine.transform.position;
				Application.LoadLevel(levelToLoad);
			}
			else
			{
				showNextText();
			}
		}
		else if(Input.GetButtonDown("P2_Jump") == true)
		{
			if(now == true)
			{
				loadingPanel.transform.position = medLine.transform.position;
				Application.LoadLevel(levelToLoad);
			}
			else
			{
				showNextText();
			}
		}
	}
	/// <summary>
	/// Keyboard and named buttons are polled before the pad each frame.
	/// </summary>
	public void Update()
	{
		checkInput();
		checkOuyaInput();
	}
}
