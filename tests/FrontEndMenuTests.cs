/*
 * Drives the smaller front-end pieces, with each test building its own objects: the keyboard and
 * pad menus of CL_MenuHandler and CL_GUIManager, the hover and pause menus, controller detection,
 * boot-time platform setup and layout, level loaders and result buttons, and touch buttons hit
 * through a camera ray. Levels are registered with Host as builder callbacks, so loading a level
 * rebuilds its objects, and tests reach them through captured locals that each load reassigns.
 * MenuButton, GuiButton, Items, NodeManager, Specific and Button3D assemble the parts, and Pixel
 * maps a world point to the screen pixel where the main camera shows it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FrontEndMenuTests : GameTest
{
	[Fact]
	public void F8_MenuHighlightMovesAndPresses()
	{
		CL_MenuHandler menu = null;
		CL_ButtonSelecter newGame = null, credits = null;
		GameObject panel = null;
		Host.RegisterLevel(0, "FrontEnd", () =>
		{
			Scene.Obj<CL_frontEndManager>("FrontEndManager", "frontEndManager");
			panel = Scene.Obj<CL_NGUIShowandHide>("CreditsPanel").gameObject;
			menu = Scene.Obj<CL_MenuHandler>("MainMenu");
			// The new game button finds its target through the frontEndManager tag carried by the
			// manager object made above.
			newGame = MenuButton(menu, "NewGame", "startNewGame", null, "frontEndManager");
			// No object has this tag: the button keeps the target the scene gave it.
			credits = MenuButton(menu, "CloseCredits", "hide", panel, "creditsPanel");
			newGame.downFromMe = credits;
			credits.upFromMe = newGame;
			menu.origButton = newGame;
		});
		Host.RegisterLevel(1, "Level1", () => { });
		Application.LoadLevel("FrontEnd");
		Host.Frame();
		// No button is lit until the menu is made active.
		Assert.False(newGame.isActive || credits.isActive);

		menu.setAsActive();
		Assert.True(newGame.isActive);
		Press(KeyCode.DownArrow);
		// The first DownArrow moves to credits; the second finds no downFromMe and stays.
		Press(KeyCode.DownArrow);
		Assert.True(credits.isActive && !newGame.isActive);
		Assert.True(AudioController.IsPlaying("UI Click1"));

		// Return calls hide on the credits panel, which deactivates the panel, moves it to x =
		// -2000 and leaves no button lit.
		Press(KeyCode.Return);
		Assert.False(panel.activeSelf || credits.isActive);
		Assert.Equal(-2000f, panel.transform.position.x);

		// A d-pad y of +1 moves the highlight up.
		Host.SetAxis("P1_Dpad_Y", 1f);
		Host.Frame();
		Assert.True(newGame.isActive && !credits.isActive);
		Host.SetAxis("P1_Dpad_Y", 0f);
		// The jump button presses NewGame, whose startNewGame loads Level1.
		Press("P1_Jump");
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void F8_HeldPadOrStickMovesOneStep()
	{
		CL_MenuHandler menu = Scene.Obj<CL_MenuHandler>("Options");
		CL_ButtonSelecter[] b = new[] { "Music", "Sfx", "Back" }.Select(n => Scene.Obj<CL_ButtonSelecter>(n, parent: menu.transform)).ToArray();
		b[0].downFromMe = b[1];
		b[1].downFromMe = b[2];
		b[1].upFromMe = b[0];
		b[2].upFromMe = b[1];
		menu.origButton = b[0];
		Host.Frame();
		menu.setAsActive();

		// Holding the d-pad down for half a second moves only one step; a release followed by a
		// fresh push moves the next.
		Host.SetAxis("P1_Dpad_Y", -1f);
		Host.Run(0.5f);
		Assert.True(b[1].isActive && !b[2].isActive);
		Host.SetAxis("P1_Dpad_Y", 0f);
		Host.Frame();
		Host.SetAxis("P1_Dpad_Y", -1f);
		Host.Frame();
		Assert.True(b[2].isActive);

		Host.SetAxis("P1_Dpad_Y", 0f);
		// A stick value of 0.1, held for half a second, moves up one step from Back to Sfx.
		Host.SetAxis("P1HorizontalControllerY", 0.1f);
		Host.Run(0.5f);
		Assert.True(b[1].isActive && !b[2].isActive && !b[0].isActive);
		Host.SetAxis("P1HorizontalControllerY", 0f);

		// An inactive menu ignores the keys.
		menu.setAsinactive();
		Press(KeyCode.DownArrow);
		Assert.DoesNotContain(b, x => x.isActive);

		// GetButtonUp reports the release of a pad button, not its press.
		Host.SetKey(KeyCode.JoystickButton0, true);
		// The release is seen only on the frame after the key was held.
		Assert.False(menu.GetButtonUp(OuyaSDK.OuyaPlayer.player01, OuyaSDK.KeyEnum.BUTTON_O));
		Host.Frame();
		Host.SetKey(KeyCode.JoystickButton0, false);
		Assert.True(menu.GetButtonUp(OuyaSDK.OuyaPlayer.player01, OuyaSDK.KeyEnum.BUTTON_O));
	}

	[Fact]
	public void F9_GuiMenuShowsLevelSelectAndLoads()
	{
		Scene.Obj("_root", "_root");
		GameObject gui = Scene.Obj("GUI");
		// The GUI stays inactive while it is wired, so CL_GUIManager starts with all its fields
		// set.
		gui.SetActive(false);
		CL_GUIManager manager = gui.AddComponent<CL_GUIManager>();
		manager.mainMenuButtons = Scene.Obj("MainMenu", parent: gui.transform).transform;
		manager.levelSelectButtons = Scene.Obj("LevelSelect", parent: gui.transform).transform;
		CL_GUIButton play = GuiButton<CL_GUIButton>("Play", manager.mainMenuButtons, gui);
		CL_GUIButton levels = GuiButton<CL_GUIButton>("Levels", manager.mainMenuButtons, gui);
		play.messageToSendToTarget = "loadFirstLevel";
		levels.messageToSendToTarget = "showLevelSelect";
		play.downFromMe = levels.gameObject;
		levels.upFromMe = play.gameObject;
		GameObject title = Scene.Obj<CL_NGUIShowandHide>("Title", parent: manager.mainMenuButtons).gameObject;
		CL_LevelLoadButton level2 = GuiButton<CL_LevelLoadButton>("Level2", manager.levelSelectButtons, gui);
		CL_LevelLoadButton level3 = GuiButton<CL_LevelLoadButton>("Level3", manager.levelSelectButtons, gui);
		level2.levelToLoad = 2;
		level3.levelToLoad = 3;
		level2.rightFromMe = level3.gameObject;
		level3.leftFromMe = level2.gameObject;
		manager.initButton = play.gameObject;
		manager.levelSelectInitialButton = level2.gameObject;
		Host.RegisterLevel(3, "Level3", () => { });
		gui.SetActive(true);
		Host.Frame();
		// At start the play button is lit and the level buttons' text is hidden.
		Assert.True(play.isActive && play.highLightObj.renderer.enabled && play.text.enabled);
		Assert.False(level2.text.enabled || level3.text.enabled);

		Press(KeyCode.DownArrow);
		Assert.True(levels.isActive && !play.highLightObj.renderer.enabled);
		// Levels sends showLevelSelect: the level buttons show their text, Level2 is lit, and the
		// title is hidden and moved to x = -2000.
		Press(KeyCode.Return);
		Assert.True(level2.isActive && level2.text.enabled && level3.text.enabled);
		Assert.False(levels.isActive || levels.text.enabled || title.activeSelf);
		Assert.Equal(-2000f, title.transform.position.x);

		// UpArrow from Level2 has no target; RightArrow moves to Level3.
		Press(KeyCode.UpArrow);
		Press(KeyCode.RightArrow);
		Assert.True(level3.isActive && !level2.isActive);
		Press(KeyCode.Return);
		Assert.Equal("Level3", Application.loadedLevelName);
		// Loading Level3 keeps the manager but removes the object tagged _root.
		Assert.True(manager && GameObject.FindGameObjectWithTag("_root") == null);
	}

	[Fact]
	public void F10_OuyaMenusHoverAndPause()
	{
		Camera cam = Scene.Obj<Camera>("Main Camera", "MainCamera");
		AudioSource music = cam.gameObject.AddComponent<AudioSource>();
		music.Play();
		MenuHandler menu = Scene.Obj<MenuHandler>("MenuHandler");
		menu.MainMenuItems = Items(6, out UIButton[] hover);
		frontEndMenuHandler front = Scene.Obj<frontEndMenuHandler>("FrontEndMenu");
		front.MainMenuItems = Items(5, out UIButton[] frontHover);
		// One frame with these menus in the scene sets a time scale of 0 back to 1.
		Time.timeScale = 0f;
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);

		menu.setResume();
		// After setResume, pad button 9 hovers the first item; after OnClickExit it hovers the
		// fifth item, not the sixth.
		Press(KeyCode.JoystickButton9);
		Assert.True(hover[0].isHovered);
		menu.OnClickExit();
		Press(KeyCode.JoystickButton9);
		Assert.True(hover[4].isHovered && !hover[5].isHovered);

		// Removing the buy button leaves four items, and exit then hovers the third.
		front.hideUnlockFullGameButton();
		front.OnClickExit();
		Host.Frame();
		Assert.Equal(4, front.MainMenuItems.Count);
		Assert.True(frontHover[2].isHovered && !frontHover[1].isHovered);

		// The host's pause stops the camera's music and sets the time scale to 0; resume restores
		// both.
		OuyaHost.Pause();
		Assert.False(music.isPlaying);
		Assert.Equal(0f, Time.timeScale);
		OuyaHost.Resume();
		Assert.True(music.isPlaying);
		Assert.Equal(1f, Time.timeScale);

		// With MenuHandler destroyed, a pause still sets the time scale to 0.
		Object.Destroy(menu.gameObject);
		Host.Frame();
		OuyaHost.Pause();
		Assert.Equal(0f, Time.timeScale);
		NoErrors();
	}

	[Fact]
	public void F11_PadsSetControllerMode()
	{
		levelNodeManager manager = null;
		Host.RegisterLevel(1, "FrontEnd", () =>
		{
			manager = NodeManager();
			Scene.Obj<controllerDetecter>("ControllerDetecter").m_levelNodeManager = manager;
		});
		// Each case gives a pad count and the expected labels; with 1 pad, for instance, mode
		// reads ON, co-op reads Keyboard & Pad, controllerMode is 1 and doubleControllers is 0.
		foreach ((int pads, string mode, string coop) in new[] { (2, "ON", "Pad & Pad"), (1, "ON", "Keyboard & Pad"), (0, "OFF", "Keyboard & Pad") })
		{
			Host.SetJoystickNames(Enumerable.Repeat("OUYA Game Controller", pads).ToArray());
			Application.LoadLevel("FrontEnd");
			// A 1.1 second run lets detection finish after the load.
			Host.Run(1.1f);
			Assert.Equal(mode, manager.controllerModeLabel.text);
			Assert.Equal(coop, manager.coopModeLabel.text);
			Assert.Equal(pads > 0, platformData.isControllerModeStatic);
			Assert.Equal(pads > 0 ? 1 : 0, PlayerPrefs.GetInt("controllerMode"));
			Assert.Equal(pads > 1 ? 1 : 0, PlayerPrefs.GetInt("doubleControllers"));
		}
	}

	[Fact]
	public void F12_BootSetsPlatformAndLayout()
	{
		platformSpecific[] shown = null;
		Transform moved = null, offset = null, scaled = null;
		GUITexture stick = null;
		Host.RegisterLevel(1, "FrontEnd", () =>
		{
			shown = new[] { Specific("OuyaHint", true, false, false), Specific("PCHint", false, true, false),
				Specific("TouchStick", false, false, true), Specific("NoPlatform", false, false, false) };
			ifPlatformMove move = Scene.Obj<ifPlatformMove>("PauseButton");
			move.androidLoc = Scene.Obj("AndroidLoc", at: new Vector3(5f, 3f, 0f)).transform;
			moved = move.transform;
			offSetOnTouch jump = Scene.Obj<offSetOnTouch>("JumpButton", parent: Scene.Obj("HUD").transform);
			jump.transformOffset = new Vector3(0f, -2f, 0f);
			offset = jump.transform;
			scaled = Scene.Obj<scaleOnTouch>("FireButton").transform;
			stick = Scene.Obj<GUITexture>("LeftStick");
			stick.gameObject.AddComponent<stickSizePerRes>();
		});
		CL_justLoadLevel boot = Scene.Obj<CL_justLoadLevel>("Boot");
		boot.isConsole = true;
		boot.levelToLoad = "FrontEnd";
		Host.Frame();
		// After one frame the console flag and save are set, but the FrontEnd builder has not yet
		// run.
		Assert.True(platformData.isConsoleStatic && shown == null);
		Assert.Equal(5, PlayerPrefs.GetInt("console"));
		// 3.2 seconds pass before the boot loads FrontEnd.
		Host.Run(3.2f);
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		// On console only the Ouya hint shows, and nothing is moved, offset or scaled.
		Assert.Equal(new[] { true, false, false, false }, shown.Select(p => p.isEnabled && p.gameObject.activeSelf));
		Assert.True(moved.position == Vector3.zero && offset.localPosition == Vector3.zero && scaled.localScale == Vector3.one);

		// The next run of the game, booted as touch through the override.
		platformData.isConsoleStatic = false;
		overridePlatformData touch = Scene.Obj<overridePlatformData>("DebugBoot");
		touch.ov_isTouchStatic = true;
		touch.levelToLoad = "FrontEnd";
		Host.Run(1.2f);
		// As touch, only the touch stick shows, the pause button moves to AndroidLoc, the jump
		// button takes its offset, the fire button doubles in scale and the stick's pixel inset is
		// set.
		Assert.Equal(new[] { false, false, true, false }, shown.Select(p => p.isEnabled && p.gameObject.activeSelf));
		Assert.True(moved.position == new Vector3(5f, 3f, 0f));
		Assert.True(offset.localPosition == new Vector3(0f, -2f, 0f));
		Assert.True(scaled.localScale == new Vector3(2f, 2f, 2f));
		Assert.Equal(new[] { -500f, -500f, 1000f, 1000f }, new[] { stick.pixelInset.x, stick.pixelInset.y, stick.pixelInset.width, stick.pixelInset.height });
		Assert.False(platformData.isPCStatic);
	}

	[Fact]
	public void F13_SceneLoadersAndResults()
	{
		GameObject root = null, player = null, cube = null;
		loadLevelOnTrigger exit = null;
		resultScreenButton retry = null, next = null;
		endtheworld end = null;
		// The splash level's loader loads FrontEnd within its first frame.
		Host.RegisterLevel(0, "Splash", () => Scene.Obj<loadLevel>("Loader").levelToLoad = "FrontEnd");
		Host.RegisterLevel(1, "FrontEnd", () =>
		{
			UIButtonMessage button = Scene.Obj<UIButtonMessage>("NewGame");
			button.target = Scene.Obj<CL_frontEndManager>("FrontEndManager").gameObject;
			button.functionName = "startNewGame";
			CL_GUIButton load = Scene.Obj<CL_GUIButton>("LoadButton");
			load.target = button.target;
			load.messageToSendToTarget = "loadLevel";
		});
		System.Action level = () =>
		{
			// All three levels share this builder and reassign the captured locals, so the locals
			// point at the latest load.
			root = Scene.Obj("_root", "_root");
			player = Scene.Obj("Player", "Player", root.transform, new Vector3(0f, 1f, 0f));
			player.AddComponent<CharacterController>();
			cube = Scene.Obj("Cube", parent: root.transform, at: new Vector3(5f, 1f, 0f));
			Scene.Box(cube, Vector3.one);
			cube.AddComponent<Rigidbody>().useGravity = false;
			exit = Scene.Obj<loadLevelOnTrigger>("Exit", parent: root.transform, at: new Vector3(0f, 1f, 20f));
			Scene.Box(exit.gameObject, new Vector3(4f, 4f, 4f), true);
			// previousLevelNo is given the loaded level's index, which is 2 for Level1.
			Scene.Obj<resultManager>("Results", "resultManager").previousLevelNo = Application.loadedLevel;
			retry = Scene.Obj<resultScreenButton>("Retry");
			retry.isRestartButton = true;
			next = Scene.Obj<resultScreenButton>("Continue");
			next.isContinueButton = true;
			retry.target = next.target = exit.gameObject;
			end = Scene.Obj<endtheworld>("EndTheWorld");
			end.root = root;
		};
		Host.RegisterLevel(2, "Level1", level);
		Host.RegisterLevel(3, "Level2", level);
		Host.RegisterLevel(4, "Level3", level);
		Host.RegisterLevel(5, "theEnd", () => { });

		Application.LoadLevel("Splash");
		Host.Frame();
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		// loadLevel takes the level's number, which a GUI button's message does not carry: nothing loads.
		GameObject.Find("LoadButton").SendMessage("youArePressed");
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		Assert.Contains(Host.log, l => l.StartsWith("Error") && l.Contains("loadLevel"));
		GameObject.Find("NewGame").SendMessage("OnClick");
		Assert.Equal("Level1", Application.loadedLevelName);
		Host.Frame();

		GameObject played = root;
		// Retry reloads Level1: the old root is destroyed and a new one is built.
		retry.SendMessage("youArePressed");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(played == null && root != null);
		Host.Frame();
		// Continue loads Level2, the next index.
		next.SendMessage("youArePressed");
		Assert.Equal("Level2", Application.loadedLevelName);
		Host.Frame();

		// A cube inside the exit trigger loads nothing; the player inside it loads Level3.
		cube.transform.position = exit.transform.position;
		Host.Frame();
		Assert.Equal("Level2", Application.loadedLevelName);
		player.transform.position = exit.transform.position;
		Host.Frame();
		Assert.Equal("Level3", Application.loadedLevelName);

		Host.Frame();
		// killit loads theEnd.
		end.SendMessage("killit");
		Assert.Equal("theEnd", Application.loadedLevelName);
	}

	[Fact]
	public void F14_TouchButtonsPressedThroughCameraRay()
	{
		Camera cam = null;
		GameObject view = null;
		animateCamButton levels = null;
		levelButton play = null;
		restartButton restart = null;
		textLoadLevel quit = null;
		Host.RegisterLevel(0, "Menu", () =>
		{
			cam = Scene.Obj<Camera>("Main Camera", "MainCamera");
			cam.gameObject.AddComponent<animateToMultipleTargets>();
			// The buttons sit at x = -3 and x = 3 on z = 10, in front of the camera at the origin.
			levels = Button3D<animateCamButton>("LevelsButton", -3f);
			levels.camTarget = view = Scene.Obj("LevelSelectView", at: new Vector3(0f, 1f, -4f));
			play = Button3D<levelButton>("Level1Button", 3f);
			play.levelToLoad = "Level1";
		});
		Host.RegisterLevel(1, "Level1", () =>
		{
			Scene.Obj<Camera>("Main Camera", "MainCamera");
			restart = Button3D<restartButton>("RestartButton", -3f);
			quit = Button3D<textLoadLevel>("QuitButton", 3f);
			quit.levelToLoad = "Menu";
		});
		Application.LoadLevel("Menu");
		Host.Frame();

		Host.SetMousePosition(Pixel(levels.transform.position));
		Host.SetKey(KeyCode.Mouse0, true);
		Host.Frame();
		// The pressed button turns red, turns white on release, and within 1.1 seconds the camera
		// reaches the level select view.
		Assert.Equal(Color.red, levels.renderer.material.color);
		Host.SetKey(KeyCode.Mouse0, false);
		Host.Frame();
		Assert.Equal(Color.white, levels.renderer.material.color);
		Host.Run(1.1f);
		Assert.True(cam.transform.position == view.transform.position);

		// A press on empty space loads nothing.
		Host.SetMousePosition(new Vector3(5f, 5f, 0f));
		Press(KeyCode.Mouse0);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Pressed on a button but released over empty space, it does nothing.
		Host.SetMousePosition(Pixel(play.transform.position));
		Host.SetKey(KeyCode.Mouse0, true);
		Host.Frame();
		Host.SetMousePosition(new Vector3(5f, 5f, 0f));
		Press(KeyCode.Mouse0);
		Assert.Equal("Menu", Application.loadedLevelName);
		Host.SetMousePosition(Pixel(play.transform.position));
		Press(KeyCode.Mouse0);
		Assert.Equal("Level1", Application.loadedLevelName);

		// Restart reloads Level1 with new objects, so the old button is destroyed.
		restartButton first = restart;
		Host.SetMousePosition(Pixel(restart.transform.position));
		Press(KeyCode.Mouse0);
		Assert.True(first == null && restart != null);
		Assert.Equal("Level1", Application.loadedLevelName);

		// On Android the first touch presses the button.
		Host.SetPlatform(RuntimePlatform.Android);
		// The test expects loading Menu to set this tiny time scale back to 1.
		Time.timeScale = 0.0001f;
		// A frame with a touch on the quit button, followed by a frame with no touch, loads Menu.
		Host.SetTouches(Pixel(quit.transform.position));
		Host.Frame();
		Host.SetTouches();
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// The fields are set while the object is inactive, so CL_UIButtonMessage sees them when
	/// activation runs its start-up; the selecter is added afterwards.
	/// </summary>
	static CL_ButtonSelecter MenuButton(CL_MenuHandler menu, string name, string function, GameObject target, string tag)
	{
		GameObject go = Scene.Obj(name, parent: menu.transform);
		go.SetActive(false);
		CL_UIButtonMessage message = go.AddComponent<CL_UIButtonMessage>();
		message.functionName = function;
		message.target = target;
		message.useTagToFindTarget = true;
		message.tagLookingFor = tag;
		go.SetActive(true);
		return go.AddComponent<CL_ButtonSelecter>();
	}

	/// <summary>
	/// The button's own MeshRenderer serves as its text, and a child Highlight with its own
	/// MeshRenderer serves as its highlight; F9 checks whether each is enabled.
	/// </summary>
	static T GuiButton<T>(string name, Transform parent, GameObject target) where T : CL_GUIButton
	{
		T button = Scene.Obj<T>(name, parent: parent);
		button.target = target;
		button.text = button.gameObject.AddComponent<MeshRenderer>();
		button.highLightObj = Scene.Obj("Highlight", parent: button.transform);
		button.highLightObj.AddComponent<MeshRenderer>();
		return button;
	}

	/// <summary>
	/// Each UIButtonItem wraps a new UIButton, and the buttons are handed back so tests can check
	/// isHovered.
	/// </summary>
	static List<UIButtonItem> Items(int count, out UIButton[] buttons)
	{
		buttons = Enumerable.Range(0, count).Select(i => Scene.Obj<UIButton>("Item" + i)).ToArray();
		return buttons.Select(b => new UIButtonItem { button = b }).ToList();
	}

	/// <summary>The front end's level node manager with the labels, menus, camera and IAP manager its Start uses.</summary>
	static levelNodeManager NodeManager()
	{
		// Every public UILabel field gets a new label named after the field, and the main menu,
		// options and reset data handlers share one CL_MenuHandler.
		levelNodeManager m = Scene.Obj<levelNodeManager>("LevelNodeManager");
		foreach (FieldInfo f in typeof(levelNodeManager).GetFields())
			if (f.FieldType == typeof(UILabel)) f.SetValue(m, Scene.Obj<UILabel>(f.Name, parent: m.transform));
		m.FrontEndCamera = Scene.Obj<frontEndCameraFollow>("FrontEndCamera");
		m.mainMenuNode = Scene.Obj("MainMenuNode").transform;
		m.mainMenuHandler = m.optionsHandler = m.resetDataHandler = Scene.Obj<CL_MenuHandler>("MainMenu");
		m.mainMenuHandler.origButton = Scene.Obj<CL_ButtonSelecter>("Play", parent: m.mainMenuHandler.transform);
		Scene.Obj<CL_IAPManager>("IAPManager", "IAPManager").levelNodeManager = m;
		return m;
	}

	/// <summary>
	/// The three flags mark the object for Ouya, PC or touch, and all false marks no platform.
	/// </summary>
	static platformSpecific Specific(string name, bool ouya, bool pc, bool touch)
	{
		platformSpecific p = Scene.Obj<platformSpecific>(name);
		p.Ouya = ouya;
		p.PC = pc;
		p.iOSAndroid = touch;
		return p;
	}

	/// <summary>
	/// The object gets a 2 by 1 by 0.2 box at z = 10, in front of a camera at the origin, for the
	/// camera ray to hit; its MeshRenderer carries the colour F14 checks.
	/// </summary>
	static T Button3D<T>(string name, float x) where T : touchText
	{
		GameObject go = Scene.Obj(name, at: new Vector3(x, 1f, 10f));
		Scene.Box(go, new Vector3(2f, 1f, 0.2f));
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<T>();
	}

	/// <summary>The screen pixel where the main camera, looking along +z with a 60 degree view, sees the point.</summary>
	static Vector3 Pixel(Vector3 world)
	{
		Vector3 p = world - Camera.main.transform.position;
		// The visible half-height at depth z is tan 30° × z, and x is divided by the aspect ratio
		// as well; for a point at (-3, 1, 10) from the camera, half is about 5.77, so y lands at
		// (1 / 5.77 + 1) / 2 ≈ 0.59 of the screen height.
		float half = Mathf.Tan(30f * Mathf.Deg2Rad) * p.z;
		return new Vector3((p.x / (half * Screen.width / Screen.height) + 1f) * Screen.width / 2f, (p.y / half + 1f) * Screen.height / 2f, 0f);
	}
}
