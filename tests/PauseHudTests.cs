/*
 * Drives scripted frames through the host to check pausing and the HUD, along with nearby gameplay
 * scripts: pause menus, tutorial triggers, versus scoring, audio preferences, achievements, input
 * schemes and a frame counter. Most tests call LoadLevel, which registers a builder that runs on
 * each load of "Level1". Because of that, a reload within a test rebuilds the scene and refreshes
 * the level field and anything the extras callback captures. Tests then move the player, press
 * inputs and step frames before asserting on scene objects, Time.timeScale, audio volumes and
 * PlayerPrefs.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class PauseHudTests : GameTest
{
	/// <summary>
	/// Reassigned by the Level1 builder on every load, so after Application.LoadLevel it refers to
	/// the new scene's HUD, game and player.
	/// </summary>
	Scene.LevelScene level;
	/// <summary>
	/// Assigned only in AddPlayer2, which P11 passes as extras so each reload recreates and
	/// recaptures the second player.
	/// </summary>
	CL_FPSController player2;

	/// <summary>Registers and loads "Level1": the standard level, its pause menu (level select, quit, restart) and the extras.</summary>
	void LoadLevel(System.Action extras = null)
	{
		// The builder runs again on later loads of "Level1", which P2, P5 and P11 rely on when
		// they reload and read level again.
		Host.RegisterLevel(1, "Level1", () =>
		{
			level = Scene.Level();
			// The standard level must already contain a pausePanel-tagged object; the menu handler
			// and buttons are attached to it.
			GameObject panel = GameObject.FindGameObjectWithTag("pausePanel");
			CL_MenuHandler menu = panel.AddComponent<CL_MenuHandler>();
			CL_ButtonSelecter up = null;
			// The array order is the menu order: levelSelect becomes origButton, then quitGame,
			// then restartLevel. So in P2 one Down selects quit, and three Downs still end on
			// restart because it has no downFromMe.
			foreach (string function in new[] { "levelSelect", "quitGame", "restartLevel" })
			{
				CL_ButtonSelecter button = Scene.Obj<CL_ButtonSelecter>(function, parent: panel.transform);
				UIButtonMessage message = button.gameObject.AddComponent<UIButtonMessage>();
				// Each button sends its own name as the message to the HUD object, so these
				// strings must match HUD method names.
				message.target = level.hud.gameObject;
				message.functionName = function;
				// Links the new button with the previous one in both directions; only the first
				// button has no upFromMe.
				if (up) { up.downFromMe = button; button.upFromMe = up; }
				else menu.origButton = button;
				up = button;
			}
			// Runs after the standard level exists, so extras may use level, as P8 does with
			// level.game.
			extras?.Invoke();
		});
		Application.LoadLevel("Level1");
	}

	/// <summary>
	/// The 2×2×2 box is centred at y 1, the height MovePlayer uses, so a player moved to any z
	/// within one unit of the zone's z stands inside it.
	/// </summary>
	static GameObject Zone(string name, float z)
	{
		GameObject zone = Scene.Obj(name, at: new Vector3(0f, 1f, z));
		Scene.Box(zone, new Vector3(2f, 2f, 2f), true);
		return zone;
	}

	/// <summary>Presses PC_Pause and runs the frame in which the HUD freezes time.</summary>
	static void Pause()
	{
		// P1 samples timeTaken after this frame, so the frozen value is the one compared a second
		// later.
		Press("PC_Pause");
		Host.Frame();
	}

	void MovePlayer(float z, int frames = 1)
	{
		// Teleports by setting the transform directly; the following frames give trigger zones the
		// chance to react (P6 needs 10, P7 30).
		level.player.transform.position = new Vector3(0f, 1f, z);
		for (int i = 0; i < frames; i++) Host.Frame();
	}

	[Fact]
	public void P1_PauseAndResume()
	{
		LoadLevel();
		Host.Run(0.5f);
		GameObject panel = level.hud.pausePanel;
		UILabel data = level.hud.glitchPauseNum.GetComponent<UILabel>();
		Assert.False(panel.activeSelf);
		// Two collections make the HUD show 2 in "DATA COLLECTED 2/3".
		level.game.fragmentWasCollected();
		level.game.fragmentWasCollected();

		Pause();
		float timer = level.game.timeTaken;
		// One second of play while timeScale is 0.0005 must leave timeTaken unchanged.
		Host.Run(1f);
		Assert.True(panel.activeSelf && panel.transform.position == Vector3.zero);
		Assert.True(panel.GetComponent<CL_MenuHandler>().iAmActive);
		Assert.True(data.gameObject.activeSelf);
		Assert.Equal("DATA COLLECTED 2/3", data.text);
		Assert.Equal(0.0005f, Time.timeScale);
		Assert.True(AudioListener.pause && level.hud.isPaused && level.game.isPaused);
		Assert.False(GameObject.FindGameObjectWithTag("crosshair"));
		Assert.Equal(timer, level.game.timeTaken);

		Press("PC_Pause");
		Host.Run(1f);
		Assert.False(panel.activeSelf || data.gameObject.activeSelf);
		// Hidden panels are parked at x -2000 as well as deactivated, whereas shown panels are
		// placed at the origin.
		Assert.Equal(-2000f, panel.transform.position.x);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause || level.hud.isPaused || level.game.isPaused);
		Assert.True(GameObject.FindGameObjectWithTag("crosshair"));
		// After resuming, one second of play adds about one second to timeTaken; the ±0.1 allows
		// for frame stepping.
		Assert.InRange(level.game.timeTaken, timer + 0.9f, timer + 1.1f);
	}

	[Fact]
	public void P1_TouchSticksOffWhilePaused()
	{
		// Set before loading so the player starts with virtual controls and visible sticks.
		platformData.isTouchStatic = true;
		LoadLevel();
		Host.Run(0.5f);
		Joystick left = level.player.virtualLeftJoystick, right = level.player.virtualRightJoystick;
		Assert.True(level.player.virtualControls && left.gameObject.activeSelf);
		Pause();
		Assert.False(left.isEnabled || right.isEnabled);
		// No frame runs between this press and the check, so the sticks are re-enabled during the
		// press itself.
		Press("PC_Pause");
		Assert.True(left.isEnabled && right.isEnabled);
	}

	[Fact]
	public void P2_LeaveOrRestartFromPauseMenu()
	{
		LoadLevel();
		Host.Run(0.5f);
		CL_FPSController first = level.player;
		Pause();
		// Return activates the origButton, levelSelect. It loads FrontEnd, stores 1 under
		// "levelSelect", restores timeScale to 1 and destroys the old player.
		Press(KeyCode.Return);
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("levelSelect"));
		Assert.Equal(1f, Time.timeScale);
		// Unity's overloaded == reports a destroyed object as null.
		Assert.True(first == null);

		// -1 acts as a marker, so the check below shows that quitGame leaves this pref untouched.
		PlayerPrefs.SetInt("levelSelect", -1);
		Application.LoadLevel("Level1");
		Host.Run(0.5f);
		Pause();
		// One Down moves from levelSelect to quitGame.
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal("FrontEnd", Application.loadedLevelName);
		Assert.Equal(-1, PlayerPrefs.GetInt("levelSelect"));

		Application.LoadLevel("Level1");
		Host.Run(0.5f);
		first = level.player;
		Pause();
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		// A live level.player shows that the builder ran again on the restart load.
		Assert.True(first == null && level.player);
		Assert.Equal(-1, PlayerPrefs.GetInt("levelSelect"));
	}

	static CL_GUIButton GuiButton(string name, pauseMenuManager menu, string message)
	{
		CL_GUIButton button = Scene.Obj<CL_GUIButton>(name, parent: menu.transform);
		button.text = button.gameObject.AddComponent<MeshRenderer>();
		button.highLightObj = Scene.Obj(name + "Highlight", parent: button.transform);
		button.highLightObj.AddComponent<MeshRenderer>();
		button.target = menu.gameObject;
		button.messageToSendToTarget = message;
		return button;
	}

	[Fact]
	public void P3_KeyboardPauseMenu()
	{
		// This test does not load Level1; it builds a standalone pauseMenuManager under a
		// "_root"-tagged object.
		GameObject root = Scene.Obj("_root", "_root");
		pauseMenuManager menu = Scene.Obj<pauseMenuManager>("PauseMenu", parent: root.transform);
		menu.isPC = true;
		CL_GUIButton resume = GuiButton("Resume", menu, "resumeGame");
		CL_GUIButton restart = GuiButton("Restart", menu, "restartLevel");
		CL_GUIButton quit = GuiButton("Quit", menu, "quitToMainMenu");
		resume.downFromMe = restart.gameObject; restart.upFromMe = resume.gameObject;
		restart.downFromMe = quit.gameObject; quit.upFromMe = restart.gameObject;
		// initButton is the button selected each time the menu opens, as both P presses below
		// show.
		menu.initButton = resume.gameObject;
		Host.Frame();
		// After the first frame the menu is closed, so the button text renderers are off.
		Assert.False(resume.text.enabled || quit.text.enabled);

		// Return while the menu is closed presses nothing, so no level loads.
		Press(KeyCode.Return);
		Assert.Equal("", Application.loadedLevelName);
		// This menu freezes time at 0.0001, unlike the HUD pause at 0.0005.
		Press(KeyCode.P);
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.True(resume.text.enabled && quit.text.enabled && resume.isActive);
		Press(KeyCode.DownArrow);
		Assert.True(restart.isActive && restart.highLightObj.renderer.enabled);
		Assert.False(resume.isActive || resume.highLightObj.renderer.enabled);
		// The first Up returns to Resume; the second has no upFromMe, so the selection stays on
		// Resume.
		Press(KeyCode.UpArrow);
		Press(KeyCode.UpArrow);
		Assert.True(resume.isActive);
		Press(KeyCode.Return);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(resume.text.enabled);

		// Return resumed and closed the menu: Down and Return in play press nothing, and the next P opens it.
		Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
		Assert.Equal("", Application.loadedLevelName);
		Press(KeyCode.P);
		Assert.Equal(0.0001f, Time.timeScale);
		Press(KeyCode.DownArrow);
		Press(KeyCode.DownArrow);
		// Three Downs from Resume pass Restart and then stay on Quit, the last button.
		Press(KeyCode.DownArrow);
		Assert.True(quit.isActive);
		Press(KeyCode.Return);
		Assert.Equal("main_menu", Application.loadedLevelName);
	}

	[Fact]
	public void P4_HudService()
	{
		// The extras add a cursor2-tagged object, which the HUD then exposes as cursor2.
		LoadLevel(() => Scene.Obj("Cursor2", "cursor2"));
		Host.Run(0.5f);
		CL_HUDManager hud = level.hud;
		GameObject cursor = hud.cursor, waiting = Scene.Obj("Waiting"), other = Scene.Obj("Other");
		// Starting disabled lets showPanelP1 be seen re-enabling the UIPanel.
		waiting.AddComponent<UIPanel>().enabled = false;
		Assert.False(cursor.activeSelf || hud.cursor2.activeSelf || hud.resultPanel.activeSelf);

		hud.showP1Cursor();
		hud.showP2Cursor();
		Assert.True(cursor.activeSelf && hud.cursor2.activeSelf);
		hud.hideP1Cursor();
		Assert.False(cursor.activeSelf);
		// With isPaused set, showP1Cursor leaves the cursor hidden. The flag is cleared afterwards
		// so later HUD calls act normally.
		hud.isPaused = true;
		hud.showP1Cursor();
		Assert.False(cursor.activeSelf);
		hud.isPaused = false;

		// Showing two panels and then hiding one checks that hidePanel affects only its argument.
		hud.showPanel(waiting);
		hud.showPanel(other);
		hud.hidePanel(other);
		Assert.True(waiting.activeSelf && waiting.transform.position == Vector3.zero);
		Assert.False(other.activeSelf);
		Assert.Equal(-2000f, other.transform.position.x);
		hud.showPanelP1(waiting);
		Assert.True(waiting.GetComponent<UIPanel>().enabled);
		hud.hidePanelCoop(waiting);
		Assert.Equal(-2000f, waiting.transform.position.x);

		hud.hideInverterHUD();
		Assert.False(hud.inverterUI.activeSelf);
		hud.showInverterHUD();
		Assert.True(hud.inverterUI.activeSelf);

		// Locked beforehand so that showResults can be seen releasing the cursor.
		Screen.lockCursor = true;
		hud.showResults();
		Assert.True(hud.resultPanel.activeSelf && hud.resultPanel.transform.position == Vector3.zero);
		Assert.False(hud.crosshair.activeSelf || Screen.lockCursor);
		hud.showCrossHairs();
		Assert.True(hud.crosshair.activeSelf);

		// freezeTimeScale takes effect only after a frame has run.
		hud.freezeTimeScale();
		Host.Frame();
		Assert.Equal(0.0005f, Time.timeScale);
		Assert.True(hud.isPaused);
	}

	[Fact]
	public void P5_TutorialScreenShownOnce()
	{
		// Captured by the extras lambda, which reassigns them on the reload below, so later
		// asserts use the new scene's triggers.
		CL_ShowTutorialScreenTrigger jump = null, drop = null;
		LoadLevel(() =>
		{
			jump = Zone("JumpTut", 5f).AddComponent<CL_ShowTutorialScreenTrigger>();
			jump.mySaveID = "coopJumpTut";
			jump.panelToShow = Scene.Obj("JumpPanel");
			jump.panelToShow.SetActive(false);
			drop = Zone("DropTut", 10f).AddComponent<CL_ShowTutorialScreenTrigger>();
			drop.mySaveID = "coopThrowTut";
			drop.panelToShow = Scene.Obj("DropPanel");
		});
		Host.Run(0.5f);

		// Entering the zone shows the panel, turns on tutorial mode, freezes time, mutes CL_SFX
		// and writes 5 under its save ID; the other tutorial's ID stays 0.
		MovePlayer(5f, 2);
		Assert.True(jump.panelToShow.activeSelf && level.game.tutorialMode);
		Assert.Equal(0.0005f, Time.timeScale);
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_SFX"));
		Assert.Equal(5, PlayerPrefs.GetInt("coopJumpTut"));
		Assert.Equal(0, PlayerPrefs.GetInt("coopThrowTut"));
		// Return dismisses the jump tutorial and restores timeScale and SFX volume to 1.
		Press(KeyCode.Return);
		Assert.False(jump.panelToShow.activeSelf || level.game.tutorialMode);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioController.GetCategoryVolume("CL_SFX"));

		MovePlayer(10f, 2);
		Assert.True(drop.panelToShow.activeSelf && level.game.tutorialMode);
		// The drop tutorial is dismissed with PC_Drop rather than Return, and it then saves 5
		// under its own ID.
		Press("PC_Drop");
		Assert.False(drop.panelToShow.activeSelf || level.game.tutorialMode);
		Assert.Equal(5, PlayerPrefs.GetInt("coopThrowTut"));

		// The reload rebuilds the triggers, but "coopJumpTut" is already 5, so entering the zone
		// again shows nothing and leaves time running.
		Application.LoadLevel("Level1");
		Host.Run(0.5f);
		MovePlayer(5f, 2);
		Assert.False(jump.panelToShow.activeSelf || level.game.tutorialMode);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void P6_LiveTutorialWhileInside()
	{
		GameObject panel = null, cube = null;
		LoadLevel(() =>
		{
			panel = Scene.Obj("LivePanel");
			Zone("LiveZone", 5f).AddComponent<CL_LiveTutorialTrigger>().tutToShow = panel;
			// The cube is tagged pickUp and sits inside the live zone (x 0.7 and z 5.7 are within
			// a unit of its centre); gravity is off so it stays there.
			cube = Scene.Obj("Cube", "pickUp", at: new Vector3(0.7f, 1f, 5.7f));
			Scene.Box(cube, new Vector3(0.4f, 0.4f, 0.4f));
			cube.AddComponent<Rigidbody>().useGravity = false;
		});
		Host.Run(0.5f);
		Assert.False(panel.activeSelf);
		Assert.Equal(-2000f, panel.transform.position.x);

		// Ten frames inside the zone bring the panel to the origin; moving to z 9, outside the
		// zone, parks it back at -2000.
		MovePlayer(5f, 10);
		Assert.True(panel.activeSelf && panel.transform.position == Vector3.zero);
		MovePlayer(9f, 2);
		Assert.False(panel.activeSelf);
		Assert.Equal(-2000f, panel.transform.position.x);
	}

	[Fact]
	public void P7_TutorialTipZones()
	{
		TextMesh text = null;
		Renderer box = null;
		LoadLevel(() =>
		{
			// "STALE" is preset on the guiaction tip so the check after start-up shows the text is
			// cleared and the black box hidden.
			GameObject tip = Scene.Obj("Tip", "guiaction");
			text = tip.AddComponent<TextMesh>();
			guiAction action = tip.AddComponent<guiAction>();
			action.blackBox = Scene.Obj("BlackBox");
			box = action.blackBox.AddComponent<MeshRenderer>();
			text.text = "STALE";
			Zone("JumpZone", 5f).AddComponent<tutorialTrigger>().message = "PRESS SPACE TO JUMP";
			Zone("SprintZone", 9f).AddComponent<tutorialTrigger>().message = "HOLD SHIFT TO SPRINT";
		});
		Host.Run(0.5f);
		Assert.Equal("", text.text);
		Assert.False(box.enabled);

		MovePlayer(5f, 30);
		Assert.Equal("PRESS SPACE TO JUMP", text.text);
		Assert.True(box.enabled);
		// The zones span z 4–6 and 8–10. Moving straight from one to the other replaces the
		// message, and z 14, outside both, clears it.
		MovePlayer(9f, 2);
		Assert.Equal("HOLD SHIFT TO SPRINT", text.text);
		MovePlayer(14f, 2);
		Assert.Equal("", text.text);
		Assert.False(box.enabled);
	}

	[Fact]
	public void P8_VersusRound()
	{
		vsManager vs = null;
		padWithLocator p1Pad = null, p2Pad = null;
		canBeReset red = null, blue = null;
		LoadLevel(() =>
		{
			// Set inside extras so vs mode is on before the level's scripts start.
			level.game.isVsMode = true;
			vs = Scene.Obj<vsManager>("VsManager", "vsManager");
			// Fills every public UILabel field of vsManager with a fresh label named after the
			// field.
			foreach (FieldInfo f in typeof(vsManager).GetFields())
				if (f.FieldType == typeof(UILabel)) f.SetValue(vs, Scene.Obj<UILabel>(f.Name));
			vs.timeLeft = 5f;
			// With one blue cube left, the first frame shows "1/10" for blue, while red shows
			// "10/10".
			vs.blueCubesLeft = 1;
			p1Pad = Scene.Obj<padWithLocator>("P1Pad", at: new Vector3(5f, 0f, 0f));
			p2Pad = Scene.Obj<padWithLocator>("P2Pad", at: new Vector3(-5f, 0f, 0f));
			foreach (padWithLocator pad in new[] { p1Pad, p2Pad }) { pad.gameObject.AddComponent<active>(); pad.isVsPad = true; }
			p1Pad.isP1Pad = true;
			// P2's pad is worth 2, so the score shows "2"; P1's pad shows "1".
			p2Pad.pointValue = 2;
			red = Scene.Obj<canBeReset>("RedCube", at: new Vector3(2f, 0.5f, 3f));
			blue = Scene.Obj<canBeReset>("BlueCube", at: new Vector3(-2f, 0.5f, 3f));
			red.vsModeCube = red.isRedVs = blue.vsModeCube = true;
		});
		Host.Frame();
		Assert.Equal("3", vs.startTimer.text);
		Assert.Equal("10/10", vs.redCubesRemainingLabel.text);
		Assert.Equal("1/10", vs.blueCubesRemainingLabel.text);

		// Scoring during the countdown adds no points but still takes red from 10/10 to 9/10.
		p1Pad.SendMessage("setActivate", red.gameObject);
		Host.Run(0.3f);
		Assert.Equal(0, vs.player1Score);
		Assert.Equal("9/10", vs.redCubesRemainingLabel.text);

		// At 0.3 + 2.3 = 2.6 s the start timer reads GO!, and after 1.1 s more it is hidden.
		Host.Run(2.3f);
		Assert.Equal("GO!", vs.startTimer.text);
		Host.Run(1.1f);
		Assert.False(vs.startTimer.gameObject.activeSelf);
		red.transform.position = p1Pad.transform.position;
		p1Pad.SendMessage("setActivate", red.gameObject);
		blue.transform.position = p2Pad.transform.position;
		p2Pad.SendMessage("setActivate", blue.gameObject);
		Host.Run(0.3f);
		Assert.Equal("1", vs.p1ScoreLabel.text);
		Assert.Equal("2", vs.p2ScoreLabel.text);
		// Scored cubes return to their spawn positions, the red count drops to 8/10 and the P1 pad
		// is deactivated.
		Assert.Equal(new Vector3(2f, 0.5f, 3f), red.transform.position);
		Assert.Equal(new Vector3(-2f, 0.5f, 3f), blue.transform.position);
		Assert.Equal("8/10", vs.redCubesRemainingLabel.text);
		Assert.Equal("0/10", vs.blueCubesRemainingLabel.text);
		Assert.False(p1Pad.activated || p1Pad.GetComponent<active>().isActive);
		Assert.Equal("3", vs.timeCounter.text);

		// A second score with no blue cubes left destroys the blue cube and raises P2's scoreboard
		// from 2 to 4.
		p2Pad.SendMessage("setActivate", blue.gameObject);
		Host.Frame();
		Assert.True(blue == null);
		// Four more seconds end the round; the winner label and scoreboards show P2 ahead 4 to 1,
		// and the HUD labels are hidden.
		Host.Run(4f);
		Assert.True(level.game.gameEnded);
		Assert.Equal("PLAYER 2 WINS!", vs.winnerLabel.text);
		Assert.Equal("1", vs.p1ScoreBoardLabel.text);
		Assert.Equal("4", vs.p2ScoreBoardLabel.text);
		Assert.False(vs.timeCounter.gameObject.activeSelf || vs.p1ScoreLabel.gameObject.activeSelf || vs.redCubesRemainingLabel.gameObject.activeSelf);
	}

	[Fact]
	public void P9_MusicAndSoundSettings()
	{
		// In these asserts, a pref of -1 gives a category volume of 0 and 5 gives 0.5.
		PlayerPrefs.SetInt("music", -1);
		PlayerPrefs.SetInt("sfx", 5);
		Scene.Obj<CL_MusicTrack>("musicTrack").trackToPlay = "Safehouse";
		Host.Frame();
		Assert.True(AudioController.IsPlaying("Safehouse"));
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_MUSIC"));
		Assert.Equal(0.5f, AudioController.GetCategoryVolume("CL_SFX"));

		PlayerPrefs.SetInt("music", 5);
		PlayerPrefs.SetInt("sfx", -1);
		Scene.Obj<CL_MusicTrack>("musicTrack2").trackToPlay = "Bonus";
		Host.Frame();
		Assert.True(AudioController.IsPlaying("Bonus"));
		Assert.Equal(0.5f, AudioController.GetCategoryVolume("CL_MUSIC"));
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_SFX"));
		// A forceOff track silences the music category even though the "music" pref is 5.
		Scene.Obj<CL_MusicTrack>("silent").forceOff = true;
		Host.Frame();
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_MUSIC"));

		// With this handler present, OuyaHost pause and resume set and clear AudioListener.pause.
		Scene.Obj<CL_PauseHandler>("PauseHandler");
		OuyaHost.Pause();
		Assert.True(AudioListener.pause);
		OuyaHost.Resume();
		Assert.False(AudioListener.pause);

		playSFX hum = Scene.Obj<playSFX>("Hum");
		hum.sfxToPlay = "Hum1";
		// Hum plays without a lock; Door plays only between lockActive and lockInactive.
		hum.requireLock = false;
		playSFX door = Scene.Obj<playSFX>("Door");
		door.sfxToPlay = "DoorOpen";
		Scene.Floor();
		// The cube starts 3 units up and falls onto the floor; within a further second one of its
		// three hit sounds must play.
		GameObject cube = Scene.Obj("Cube", at: new Vector3(0f, 3f, 0f));
		Scene.Box(cube, Vector3.one);
		cube.AddComponent<Rigidbody>();
		playRandomSFX hits = cube.AddComponent<playRandomSFX>();
		hits.Fx1 = "Hit1"; hits.fx2 = "Hit2"; hits.fx3 = "Hit3";
		Host.Run(0.2f);
		Assert.True(AudioController.IsPlaying("Hum1"));
		Assert.False(AudioController.IsPlaying("DoorOpen") || AudioController.IsPlaying("Hit1") || AudioController.IsPlaying("Hit2") || AudioController.IsPlaying("Hit3"));
		door.BroadcastMessage("lockActive");
		Assert.True(AudioController.IsPlaying("DoorOpen"));
		door.BroadcastMessage("lockInactive");
		Assert.False(AudioController.IsPlaying("DoorOpen"));
		Host.Run(1f);
		Assert.True(AudioController.IsPlaying("Hit1") || AudioController.IsPlaying("Hit2") || AudioController.IsPlaying("Hit3"));
	}

	[Fact]
	public void P9_SavedSfxOffKeptAfterTutorialAndPause()
	{
		// With "sfx" saved as -1, SFX stays at 0 after the tutorial closes and after a pause and
		// resume, unlike P5, where it returns to 1.
		PlayerPrefs.SetInt("sfx", -1);
		GameObject panel = null;
		LoadLevel(() =>
		{
			Scene.Obj<CL_MusicTrack>("musicTrack").trackToPlay = "Safehouse";
			CL_ShowTutorialScreenTrigger tutorial = Zone("Tutorial", 5f).AddComponent<CL_ShowTutorialScreenTrigger>();
			tutorial.mySaveID = "pickUpObjTut";
			tutorial.panelToShow = panel = Scene.Obj("TutorialPanel");
		});
		Host.Run(0.5f);
		MovePlayer(5f, 2);
		Press(KeyCode.Return);
		Assert.False(panel.activeSelf);
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_SFX"));

		// Music is stopped before pausing so that resuming can be seen restarting Safehouse, at
		// music volume 0.5.
		AudioController.Stop("Safehouse");
		Pause();
		Press("PC_Pause");
		Assert.True(AudioController.IsPlaying("Safehouse"));
		Assert.Equal(0.5f, AudioController.GetCategoryVolume("CL_MUSIC"));
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_SFX"));
	}

	/// <summary>Sets the public UILabel and CL_MenuHandler fields a scene would have filled in the inspector.</summary>
	static void Wire(MonoBehaviour script)
	{
		// Only null fields are filled; each generated CL_MenuHandler gets a child button as its
		// origButton.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.GetValue(script) == null && f.FieldType == typeof(UILabel)) f.SetValue(script, Scene.Obj<UILabel>(f.Name));
			else if (f.GetValue(script) == null && f.FieldType == typeof(CL_MenuHandler))
			{
				CL_MenuHandler menu = Scene.Obj<CL_MenuHandler>(f.Name);
				menu.origButton = Scene.Obj<CL_ButtonSelecter>("Button", parent: menu.transform);
				f.SetValue(script, menu);
			}
	}

	[Fact]
	public void P10_Achievements()
	{
		SteamStatsAndAchievements steam = Scene.Obj<SteamStatsAndAchievements>("Steam", "steamObj");
		Scene.Obj<CL_IAPManager>("IAP", "IAPManager");
		levelNodeManager front = Scene.Obj<levelNodeManager>("LevelNodeManager");
		Wire(front);
		front.m_SteamStatsAndAchievements = steam;
		front.FrontEndCamera = Scene.Obj<frontEndCameraFollow>("FrontEndCamera");
		front.mainMenuNode = Scene.Obj("MainMenuNode").transform;
		front.levelNodesParent = Scene.Obj("Nodes", parent: front.transform).transform;
		// Creates 21 nodes, Level0 to Level20; nodes 6 to 20 are coop, and each has 3 glitches
		// saved.
		for (int i = 0; i < 21; i++)
		{
			levelNode node = Scene.Obj<levelNode>("Node" + i, "levelNode", front.levelNodesParent);
			node.myLevel = "Level" + i;
			node.isCoopNode = i > 5;
			PlayerPrefs.SetInt(node.myLevel + "glitches", 3);
		}
		// Nothing is unlocked at 0.9 s; by 1.1 s the label reads 18/20 and two data achievements
		// are unlocked in that order.
		Host.Run(0.9f);
		Assert.Empty(SteamStatsAndAchievements.unlocked);
		Host.Run(0.2f);
		Assert.Equal("18/20", front.totalDataCollectedNumLabel.text);
		Assert.Equal(new[] { "unlockSmallData", "unlockMediumData" }, SteamStatsAndAchievements.unlocked);

		LoadLevel(() =>
		{
			Scene.Obj<SteamStatsAndAchievements>("Steam", "steamObj");
			Scene.Obj<achievementRecorder>("Boss").messageToSend = "unlockFirstCoop";
			CL_propelPlayer pad = Scene.Obj<CL_propelPlayer>("JumpPad", at: new Vector3(0f, 1f, 8f));
			Scene.Box(pad.gameObject, new Vector3(2f, 2f, 2f), true);
			pad.visualRenderer = pad.gameObject.AddComponent<MeshRenderer>();
			pad.activeMat = new Material { name = "PadOn" };
			pad.forceAlwaysEnabled = true;
		});
		// Set after loading and before endTheGame, which then unlocks unlockFinSingle.
		level.game.isLastSingle = true;
		Host.Run(0.5f);
		// Sending "die" to the Boss recorder unlocks unlockFirstCoop; stepping onto the pad at z 8
		// then launches the player.
		GameObject.Find("Boss").SendMessage("die");
		MovePlayer(8f);
		Vector3 launch = level.player.GetComponent<CharacterMotor>().movement.velocity;
		Assert.Equal(50f, launch.z);
		Assert.InRange(launch.y, 9f, 10f);
		Assert.True(AudioController.IsPlaying("JumpPad2"));
		Assert.Equal("PadOn", GameObject.Find("JumpPad").renderer.material.name);
		level.game.endTheGame();
		// The list keeps unlock order: the front-end data awards, then the boss, the jump pad and
		// the single-player finish.
		Assert.Equal(new[] { "unlockSmallData", "unlockMediumData", "unlockFirstCoop", "jumpPadUsed", "unlockFinSingle" }, SteamStatsAndAchievements.unlocked);
	}

	void AddPlayer2()
	{
		// The second player is built beside the first with player2 set, its own camera and
		// inverter light, the P2 HUD objects and a coopManager.
		GameObject p2 = Scene.Obj("Player2", "Player2", at: new Vector3(4f, 1f, 0f));
		p2.AddComponent<CharacterController>();
		p2.AddComponent<CharacterMotor>();
		player2 = p2.AddComponent<CL_FPSController>();
		player2.player1 = false;
		player2.player2 = true;
		player2.inverterLight = Scene.Obj<Light>("InverterLight2", parent: p2.transform);
		Scene.Obj("Main Camera", parent: p2.transform).AddComponent<vp_FPSCamera_polarity>();
		Scene.Obj<UISprite>("PolarityHUD2", "playerPolarityHUD2");
		Scene.Obj<UILabel>("InvertLabel", "axisOnToggle").text = "OFF";
		Scene.Obj<UILabel>("InvertLabel2", "axisOnToggleP2").text = "OFF";
		Scene.Obj<coopManager>("CoopManager");
	}

	[Fact]
	public void P11_InputSchemesAndSavedInvert()
	{
		// With "doubleControllers" at 0, player 1 uses PC controls and player 2 takes the first
		// controller. "invertYP2" of 5 inverts player 2 only and sets its label to ON.
		PlayerPrefs.SetInt("doubleControllers", 0);
		PlayerPrefs.SetInt("invertYP2", 5);
		LoadLevel(AddPlayer2);
		Host.Run(1.2f);
		vp_FPSCamera_polarity cam1 = level.player.m_FPSCamera_polarity, cam2 = player2.m_FPSCamera_polarity;
		Assert.True(level.player.pcController && cam1.isPCController && !cam1.useController);
		Assert.False(level.player.player1Controller || level.player.player2Controller);
		Assert.True(player2.player1Controller && cam2.isPlayer1Controller);
		Assert.True(player2.invertYAxis);
		Assert.Equal("ON", player2.axisOnToggleP2.text);
		Assert.False(level.player.invertYAxis);
		Assert.Equal("OFF", level.player.axisOnToggle.text);
		Assert.Equal(0, PlayerPrefs.GetInt("invertY"));

		// At 1, each player gets its own controller, and the invert prefs now apply to player 1
		// only.
		PlayerPrefs.SetInt("doubleControllers", 1);
		PlayerPrefs.SetInt("invertY", 5);
		PlayerPrefs.SetInt("invertYP2", 0);
		Application.LoadLevel("Level1");
		Host.Run(1.2f);
		Assert.True(level.player.player1Controller && level.player.m_FPSCamera_polarity.isPlayer1Controller);
		Assert.True(player2.player2Controller && player2.m_FPSCamera_polarity.isPlayer2Controller);
		Assert.False(player2.player1Controller);
		Assert.True(level.player.invertYAxis);
		Assert.False(player2.invertYAxis);
		Assert.Equal("ON", level.player.axisOnToggle.text);
		Assert.Equal("OFF", player2.axisOnToggleP2.text);
	}

	[Fact]
	public void P12_FpsCounterAndCentre()
	{
		Scene.Obj<fpsCounter>("FPS");
		// The odd size shows the centre is rounded down: 1281 and 721 give 640 and 360.
		Host.SetScreen(1281, 721);
		alignCenter centre = Scene.Obj<alignCenter>("Centre");
		Host.Frame(0.125f);
		Assert.Equal(new Vector3(640f, 360f, 0f), centre.transform.position);
		Assert.Equal(new[] { "               FPS 0" }, GUILayout.labels);
		// Three more 0.125 s frames make the label read 8, one frame per 0.125 s step.
		Host.Run(0.375f, 0.125f);
		Assert.Equal(new[] { "               FPS 8" }, GUILayout.labels);
	}
}
