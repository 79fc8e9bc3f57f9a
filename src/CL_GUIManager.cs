using UnityEngine;

/// <summary>
/// Drives keyboard navigation between CL_GUIButton objects; exactly one button is meant to be
/// highlighted at a time.
/// </summary>
public class CL_GUIManager : MonoBehaviour 
{
	//local members
	const OuyaSDK.OuyaPlayer player = OuyaSDK.OuyaPlayer.player1;	
	OuyaSDK.KeyEnum m_keyEnum = OuyaSDK.KeyEnum.UNKNOWN;

	//publics
	public bool activeByDefault;
	public bool isActive;
	public GameObject initButton;
	public GameObject levelSelectInitialButton;
	CL_GUIButton currentButton;
	public string firstLevelName;
	public bool isConsole;
	public Transform levelSelectButtons;
	public Transform mainMenuButtons;
	public Transform root;
	
	//Makes sure this object isn't destroyed when a new level is loaded
	void Awake ()
	{
		// Keeps this menu alive across Application.LoadLevel, which is why loadFirstLevel detaches
		// everything under root before loading.
		DontDestroyOnLoad(transform.gameObject);
		// Runs before Start, so initButton must already carry a CL_GUIButton here.
		showMainMenu();
	}
	
	void Start () 
	{
		//if its active by default
		if(activeByDefault)
		{
			isActive = true;
		}
		
		root = GameObject.FindGameObjectWithTag("_root").transform;
		//get the starting button
		setCurrentButton(initButton);
	}
	
	void highLightCurrentButton ()
	{
		currentButton.youAreHighlight();
	}
	
	void activateCurrentButton ()
	{
		currentButton.SendMessage("youArePressed");
	}
	
	public void loadFirstLevel ()
	{
		// Depends on root, which is only found in Start.
		detatchAll();
		Application.LoadLevel(firstLevelName);
	}
	
	public void showLevelSelect()
	{
		setCurrentButton(levelSelectInitialButton);
    	// These broadcasts require a receiver, and both transforms must be assigned.
    	levelSelectButtons.BroadcastMessage("unHide");
    	mainMenuButtons.BroadcastMessage("hide");
	}

	public void showMainMenu()
	{
		setCurrentButton(initButton);
		if(levelSelectButtons)
			levelSelectButtons.BroadcastMessage("hide", SendMessageOptions.DontRequireReceiver );
			
		if(mainMenuButtons)
			mainMenuButtons.BroadcastMessage("unHide", SendMessageOptions.DontRequireReceiver );
	}
	
	/// <summary>
	/// Every move goes through here: the old button is unhighlighted before the new one is
	/// highlighted. a must have a CL_GUIButton component.
	/// </summary>
	void setCurrentButton (GameObject a)
	{
		//Deselect the current button
		if(currentButton)
		{
			currentButton.youAreNotHighlight();
		}
		//Assign new button
		currentButton = a.GetComponent<CL_GUIButton>();
		//Show the new button as highlighted
		currentButton.youAreHighlight();
	}
	
	void moveDown ()
	{
		//if this button has a button below it
		if(currentButton.downFromMe)
		{
			//assign it to the current button
			setCurrentButton(currentButton.downFromMe);
		}
	}
	
	void moveUp ()
	{
		//if this button has any button above it to go to
		if(currentButton.upFromMe)
		{
			//Deselect the current button
			currentButton.youAreNotHighlight();
			//Assign current button as whats above
			setCurrentButton(currentButton.upFromMe);
		}
	}
	
	void moveRight ()
	{
		//if this button is moves to another on input
		if(currentButton.rightFromMe)
		{
			//Deselect the current button
			currentButton.youAreNotHighlight();
			//Assign the new button
			setCurrentButton(currentButton.rightFromMe);
		}
	}
	
	void moveLeft ()
	{
		//if this button is moves to another on input
		if(currentButton.leftFromMe)
		{
			//Deselect the current button
			currentButton.youAreNotHighlight();
			//Assign the new button
			setCurrentButton(currentButton.leftFromMe);
		}
	}
	
	public void detatch ()
	{
	}
	
	public void detatchAll()
	{
		root.BroadcastMessage("detatch", SendMessageOptions.DontRequireReceiver );
	}
	
	void checkPCInput ()
	{
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			moveDown();
		}	
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			moveRight();	
		}
		
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			moveLeft();	
		}
		
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			moveUp();
		}
		
		// Activation fires on key release, while the arrows fire on key press.
		if(Input.GetKeyUp(KeyCode.Return))
		{
			activateCurrentButton();
		}
	
	}
	
	void checkConsoleInput ()
	{
		
	}
	
	void Update () 
	{
		if(isConsole)
		{
			checkConsoleInput();
		}
		else
		{
			checkPCInput();
		}
	}
}
