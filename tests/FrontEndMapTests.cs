/*
 * Builds the front-end scene in code and drives it with key presses, pad buttons, NGUI clicks and
 * store callbacks, checking the level node map, the menus, the options, the saves and the
 * purchases. Build wires a levelNodeManager to its nodes, camera, panels, labels and an IAP
 * manager, and keeps the whole root inactive until every field is set. While the scene is built,
 * the Node, Link, Panel, Label, Button and Handler helpers read the shared static fe. Load
 * registers Build as level "frontEnd", loads it and runs one frame, so each call yields a fresh
 * scene and a fresh fe. Click, Texts and Prefs turn clicks, label texts and PlayerPrefs reads into
 * one-line checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FrontEndMapTests : GameTest
{
	/// <summary>The handles of the front-end scene built by <see cref="Build"/>.</summary>
	class FrontEnd
	{
		public levelNodeManager m;
		public CL_IAPManager iap;
		/// <summary>
		/// Level1 to Level3 form the free row, Level4 is the paid node above Level1, Dlc1 starts
		/// the expansion and Coop1 starts co-op; Coop2 is kept only in the scene.
		/// </summary>
		public levelNode n1, n2, n3, n4, dlc, coop;
		public Transform nodes, cam, mainMenuNode, loadingPos;
		public GameObject mainMenu, levelSelect, locked, buyFull, buyDlc, dlcLabel, back, options, reset, readMe, credits, loading, buyButton;
	}

	/// <summary>
	/// Set at the start of Build and read by Node, so a node can only be made once a Build has
	/// begun.
	/// </summary>
	static FrontEnd fe;

	/// <summary>
	/// The front end as its scene file holds it: levelNodeManager with its level nodes two levels down (a row of
	/// three free nodes, a paid node above the first, an expansion node and two co-op nodes), the map camera, the
	/// NGUI panels with their labels and UIButtonMessage buttons, and the "IAPManager" object.
	/// </summary>
	static void Build()
	{
		// fe is assigned before any node is made, because Node parents each node under fe.nodes.
		FrontEnd s = fe = new FrontEnd();
		GameObject root = Scene.Obj("LevelNodeManager");
		// The root stays inactive while its fields are filled, so Unity holds back the
		// levelNodeManager's Awake and OnEnable until the end of Build; activating it earlier
		// would run them on unset fields.
		root.SetActive(false);
		levelNodeManager m = s.m = root.AddComponent<levelNodeManager>();
		s.nodes = m.levelNodesParent = Scene.Obj("LevelNodes", parent: root.transform).transform;
		// Arguments are level name, ID, dataReq and isFree; Level2 needs 3 fragments, Level3 needs
		// 6 and Coop2 needs 3, which the tests set against the saved LevelNglitches counts.
		s.n1 = Node("Level1", 1, 0, true, Vector3.zero);
		s.n2 = Node("Level2", 2, 3, true, new Vector3(10f, 0f, 0f));
		s.n3 = Node("Level3", 3, 6, true, new Vector3(20f, 0f, 0f));
		s.n4 = Node("Level4", 4, 0, false, new Vector3(0f, 0f, 10f));
		s.dlc = Node("Dlc1", 5, 0, false, new Vector3(0f, 0f, -20f));
		s.coop = Node("Coop1", 6, 0, false, new Vector3(0f, 0f, -30f));
		levelNode coop2 = Node("Coop2", 7, 3, false, new Vector3(10f, 0f, -30f));
		s.dlc.isDLC1Node = s.coop.isCoopNode = coop2.isCoopNode = true;
		Link(s.n1, s.n2);
		Link(s.n2, s.n3);
		Link(s.coop, coop2);
		// Level4 is reached only by moving up from Level1, and moving down from it leads back; it
		// has no left or right neighbour.
		s.n1.upFromMe = s.n4.transform;
		s.n4.downFromMe = s.n1.transform;
		m.currentNodeBackup = s.n1.transform;
		m.expansion1InitNode = s.dlc.transform;
		m.coopInitNode = s.coop.transform;
		// F5 expects a data reset to zero the tutA save named here.
		m.tutorialSaves = new[] { "tutA", "tutB" };
		s.mainMenuNode = m.mainMenuNode = Scene.Obj("MainMenuNode", at: new Vector3(0f, 0f, 50f)).transform;
		// The camera starts at (0, 10, 0); the tests expect it at (-5, 10, -5) with Level1 at the
		// origin selected, and at (-5, 10, 45) with the main menu node at (0, 0, 50).
		GameObject cam = Scene.Obj("FrontEndCamera", "MainCamera", at: new Vector3(0f, 10f, 0f));
		cam.AddComponent<Camera>();
		m.FrontEndCamera = cam.AddComponent<frontEndCameraFollow>();
		m.FrontEndCamera.moveSpeed = 0.5f;
		s.cam = cam.transform;

		GameObject ui = Scene.Obj("UI Root");
		s.mainMenu = m.mainMenuGUI = Panel("MainMenu", ui);
		// Every button sends its function name as a message to the root, where the
		// levelNodeManager sits; this button's label is the one the tests read as NEW GAME or
		// RESUME.
		GameObject newGame = Button("newGameOrResume", root, s.mainMenu);
		m.newGameButton = Label("Label", newGame);
		// The main menu handler starts its highlight on the new game button.
		m.mainMenuHandler = Handler(s.mainMenu, newGame);
		m.levelSelectButton = Button("goToLevelSelect", root, s.mainMenu);
		// Level select reacts on press, so the panels may change before Click would send the
		// release and the click.
		m.levelSelectButton.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
		foreach (string f in new[] { "showOptions", "readMePressed", "creditsButtonPressed", "quitButtonPressed", "vsModePressed", "expansion1ButtonPressed" })
			Button(f, root, s.mainMenu);
		// Kept so the purchase test can check that unlocking the full game destroys it.
		s.buyButton = Button("unLockFullGame", root, s.mainMenu);

		// A panel made with appears set also gets a CL_AppearAtTarget aimed at a point 100 units
		// below the UI root.
		s.levelSelect = m.levelSelectGUI = Panel("LevelSelectGUI", ui, true);
		m.levelName = Label("LevelName", s.levelSelect);
		m.bestTime = Label("BestTime", s.levelSelect);
		m.targetTime = Label("TargetTime", s.levelSelect);
		m.glitchesResolved = Label("Glitches", s.levelSelect);
		m.fragmentsLabel = Label("FragmentsLabel", s.levelSelect);
		m.clearTimeLabel = Label("ClearTimeLabel", s.levelSelect);
		s.locked = m.levelLockedPanel = Panel("LevelLocked", ui, true);
		m.fragmentsNeeded = Label("FragmentsNeeded", s.locked);
		m.coopLevelLockedPanel = Panel("CoopLevelLocked", ui, true);
		s.buyFull = m.buyFullGamePanel = Panel("BuyFullGame", ui, true);
		// Named apart from the main menu's unLockFullGame button so Click can reach it by a name
		// that no other object has.
		Button("unLockFullGame", root, s.buyFull, "BuyFullGameButton");
		s.buyDlc = m.buyExpansion1Panel = Panel("BuyExpansion1", ui, true);
		// Stored as a GameObject so the purchase test can check activeSelf.
		s.dlcLabel = m.expansionBuyLabel = Label("ExpansionBuyLabel", ui).gameObject;
		s.back = m.backButton = Button("backButtonPressed", root, ui);

		s.options = m.optionsPanel = Panel("Options", ui);
		m.optionsHandler = Handler(s.options, Button("VRModePressed", root, s.options));
		foreach (string f in new[] { "controllerModePressed", "toggleDoubleController", "toggleInvertAxis", "toggleInvertAxisP2", "toggleInvertSticks", "toggleMusic", "toggleSfx", "p1SensitvityUp", "p2SensitvityDown", "showResetDataQuestion" })
			Button(f, root, s.options);
		m.VRModeLabel = Label("VRMode", s.options);
		m.controllerModeLabel = Label("ControllerMode", s.options);
		m.coopModeLabel = Label("CoopMode", s.options);
		m.invertAxisLabel = Label("InvertY", s.options);
		m.invertAxisLabelP2 = Label("InvertYP2", s.options);
		m.invertSticksLabel = Label("InvertSticks", s.options);
		m.invertAxisLabel.text = m.invertAxisLabelP2.text = m.invertSticksLabel.text = "OFF";
		m.musicActive = Label("Music", s.options);
		m.sfxActive = Label("Sfx", s.options);
		m.p1SensitvityLabel = Label("P1Sensitivity", s.options);
		m.p2SensitvityLabel = Label("P2Sensitivity", s.options);
		s.reset = m.resetDataPanel = Panel("ResetData", ui);
		m.resetDataHandler = Handler(s.reset, Button("yesResetData", root, s.reset));
		Button("hideResetDataQuestion", root, s.reset);
		s.readMe = m.readMePanel = Panel("ReadMe", ui);
		s.credits = m.creditsPanel = Panel("Credits", ui);
		s.loading = m.loadingPanel = Panel("Loading", ui);
		// F2 expects a level launch to move the loading panel onto this point at (0, 5, 0).
		s.loadingPos = m.loadingPanelPos = Scene.Obj("LoadingPos", parent: ui.transform, at: new Vector3(0f, 5f, 0f)).transform;
		m.totalDataCollectedNumLabel = Label("TotalData", ui);
		m.totalCoopDataCollectedNumLabel = Label("TotalCoopData", ui);

		// The IAP manager shares the map's main menu handler and the buy button that a full
		// purchase removes.
		s.iap = Scene.Obj<CL_IAPManager>("IAPManager", "IAPManager");
		s.iap.levelNodeManager = m;
		s.iap.mainMenuHandler = m.mainMenuHandler;
		s.iap.buyFullGameButton = s.buyButton;
		s.iap.debugText = Label("DebugText", ui);
		// Activating the root last runs the levelNodeManager's start-up with every field in place;
		// Load's single frame follows.
		root.SetActive(true);
	}

	/// <summary>
	/// Each node is a child of fe.nodes with a MeshRenderer box showing origMat; greenMat is a
	/// separate material that F3 expects on Level1 once its three fragments are saved.
	/// </summary>
	static levelNode Node(string level, int id, int dataReq, bool free, Vector3 at)
	{
		levelNode n = Scene.Obj<levelNode>(level, "levelNode", fe.nodes, at);
		n.myLevel = level;
		// myName is the text the level name label shows, as in NODE 1.
		n.myName = "NODE " + id;
		n.ID = id;
		n.dataReq = dataReq;
		n.isFree = free;
		n.box = n.gameObject.AddComponent<MeshRenderer>();
		n.box.sharedMaterial = n.origMat = new Material();
		n.greenMat = new Material();
		return n;
	}

	/// <summary>
	/// Links both ways, so a move right followed by a move left returns to the same node.
	/// </summary>
	static void Link(levelNode left, levelNode right)
	{
		left.rightOfMe = right.transform;
		right.leftOfMe = left.transform;
	}

	static GameObject Panel(string name, GameObject ui, bool appears = false)
	{
		GameObject p = Scene.Obj(name, parent: ui.transform);
		p.AddComponent<UIPanel>();
		if (appears) p.AddComponent<CL_AppearAtTarget>().target = Scene.Obj(name + "Pos", parent: ui.transform, at: new Vector3(0f, -100f, 0f)).transform;
		return p;
	}

	static UILabel Label(string name, GameObject parent) { return Scene.Obj<UILabel>(name, parent: parent.transform); }

	/// <summary>
	/// The object's name defaults to the function name, which is the name Click later passes to
	/// GameObject.Find.
	/// </summary>
	static GameObject Button(string function, GameObject target, GameObject panel, string name = null)
	{
		UIButtonMessage b = Scene.Obj<UIButtonMessage>(name ?? function, parent: panel.transform);
		b.target = target;
		b.functionName = function;
		return b.gameObject;
	}

	/// <summary>
	/// The handler's origButton is a CL_ButtonSelecter added to the given first button.
	/// </summary>
	static CL_MenuHandler Handler(GameObject panel, GameObject first)
	{
		CL_MenuHandler h = panel.AddComponent<CL_MenuHandler>();
		h.origButton = first.AddComponent<CL_ButtonSelecter>();
		return h;
	}

	/// <summary>Registers the front end as level "frontEnd", loads it and runs its first frame.</summary>
	static FrontEnd Load(System.Action extra = null)
	{
		// extra runs after Build and before the scene's first frame, so it can add more nodes
		// under fe.nodes.
		Host.RegisterLevel(1, "frontEnd", () => { Build(); extra?.Invoke(); });
		Application.LoadLevel("frontEnd");
		// One frame lets Start run on the new scene; tests that need the camera to move or delayed
		// setup to finish then call Host.Run.
		Host.Frame();
		return fe;
	}

	/// <summary>An NGUI click on the named (active) button: press, then release and click while it is still shown.</summary>
	static void Click(string button)
	{
		GameObject b = GameObject.Find(button);
		b.SendMessage("OnPress", true);
		// Both later messages check the object again because the press may hide or destroy the
		// button; a destroyed Unity object tests false.
		if (b && b.activeInHierarchy) b.SendMessage("OnPress", false);
		if (b && b.activeInHierarchy) b.SendMessage("OnClick");
	}


	/// <summary>
	/// Joins the label texts with single spaces, so a multi-word label such as Keyboard &amp; Pad
	/// reads into the string unchanged.
	/// </summary>
	static string Texts(params UILabel[] labels) { return string.Join(" ", labels.Select(l => l.text)); }

	/// <summary>
	/// Unset keys read as 0.
	/// </summary>
	static string Prefs(params string[] keys) { return string.Join(" ", keys.Select(k => PlayerPrefs.GetInt(k))); }


	[Fact]
	public void F1_MapNavigation()
	{
		// Level1 holds 3 fragments and a best time of 65.4 seconds, which shows as 01:05; Level2
		// holds 1 fragment.
		PlayerPrefs.SetInt("Level1glitches", 3);
		PlayerPrefs.SetFloat("Level1bestTime", 65.4f);
		PlayerPrefs.SetInt("Level2glitches", 1);
		FrontEnd s = Load();
		levelNodeManager m = s.m;
		// While the main menu is up, map keys leave the current node unset.
		Press(KeyCode.D);
		Assert.Null(m.currentNode);

		Click("goToLevelSelect");
		// Running 0.6 seconds gives the camera time to move before its position is checked.
		Host.Run(0.6f);
		Assert.Same(s.n1, m.currentNodeComp);
		Near(new Vector3(-5f, 10f, -5f), s.cam.position);
		Assert.True(s.levelSelect.activeSelf);
		Assert.Equal("NODE 1 01:05 3/3", Texts(m.levelName, m.bestTime, m.glitchesResolved));

		Press(KeyCode.RightArrow);
		Host.Run(0.6f);
		// Level2 has no saved best time, which shows as 00:00, and its one fragment shows as 1/3.
		Assert.Equal("NODE 2 00:00 1/3", Texts(m.levelName, m.bestTime, m.glitchesResolved));
		Near(new Vector3(5f, 10f, -5f), s.cam.position);
		Assert.True(AudioController.IsPlaying("UI Hover"));

		// The first D moves to Level3; the second finds nothing to the right of Level3 and stays.
		Press(KeyCode.D);
		Press(KeyCode.D);
		Assert.Same(s.n3, m.currentNodeComp);
		Assert.True(s.locked.activeSelf);
		Assert.False(s.levelSelect.activeSelf);
		// Level3 needs 6 fragments and 3 + 1 = 4 are saved, so 2 remain.
		Assert.Equal("2", m.fragmentsNeeded.text);

		Press(KeyCode.A);
		Press(KeyCode.LeftArrow);
		Assert.Same(s.n1, m.currentNodeComp);
		Assert.True(s.levelSelect.activeSelf);
		Assert.False(s.locked.activeSelf);
		// W follows Level1's upFromMe to the paid Level4, and DownArrow follows Level4's
		// downFromMe back.
		Press(KeyCode.W);
		Assert.Same(s.n4, m.currentNodeComp);
		Press(KeyCode.DownArrow);
		Host.Run(0.6f);
		Assert.Same(s.n1, m.currentNodeComp);
		Near(new Vector3(-5f, 10f, -5f), s.cam.position);

		// Each press of the pad's d-pad moves one node.
		for (int i = 0; i < 2; i++)
		{
			OuyaHost.SetButton(OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.DPAD_RIGHT, true);
			Host.Frame();
			OuyaHost.SetButton(OuyaSDK.OuyaPlayer.player1, OuyaSDK.KeyEnum.DPAD_RIGHT, false);
			Host.Frame();
		}
		// Two pad presses from Level1 end on Level3.
		Assert.Same(s.n3.transform, m.currentNode);
		NoErrors();
	}

	[Fact]
	public void F2_LaunchLevelFromMap()
	{
		PlayerPrefs.SetInt("Level1glitches", 3);
		PlayerPrefs.SetInt("Level2glitches", 1);
		// Indices 2 and 3 go to the intro and Level2; Level3 is never registered.
		Host.RegisterLevel(2, "introCutScene", () => { });
		Host.RegisterLevel(3, "Level2", () => { });
		Load();
		Click("goToLevelSelect");
		Press(KeyCode.D);
		Press(KeyCode.D);
		// Level3 is locked, so Return leaves the front end loaded.
		Press(KeyCode.Return);
		Assert.Equal("frontEnd", Application.loadedLevelName);
		Press(KeyCode.A);
		// With no playedGame save, launching Level2 loads the intro cut scene instead and leaves
		// nextLevelLoadName empty.
		Press(KeyCode.Return);
		Assert.Equal("introCutScene", Application.loadedLevelName);
		Assert.Equal("", PlayerPrefs.GetString("nextLevelLoadName"));

		// With playedGame saved, the resume button opens the map, D moves to Level2 and the jump
		// button launches it directly.
		PlayerPrefs.SetInt("playedGame", 5);
		FrontEnd s = Load();
		Click("newGameOrResume");
		Press(KeyCode.D);
		Press("P1_Jump");
		Assert.Equal("Level2", Application.loadedLevelName);
		Near(s.loadingPos.position, s.loading.transform.position);
		Assert.Equal("Level3", PlayerPrefs.GetString("nextLevelLoadName"));
		// nextLevelGlitchesRequired is Level3's dataReq of 6.
		Assert.Equal("3 6", Prefs("currentTotalGlitches", "nextLevelGlitchesRequired"));
		NoErrors();
	}

	[Fact]
	public void F2_CoopGateAndMissingIntro()
	{
		// Coop1 holds 2 fragments and Coop2 needs 3, so the locked panel shows 1.
		PlayerPrefs.SetInt("Coop1glitches", 2);
		Host.RegisterLevel(2, "Coop1", () => { });
		Host.RegisterLevel(3, "Level1", () => { });
		// The test expects this save to open the map on Coop1.
		PlayerPrefs.SetInt("levelSelect", 3);
		FrontEnd s = Load();
		Host.Run(0.6f);
		Assert.Same(s.coop.transform, s.m.currentNode);
		Press(KeyCode.D);
		Assert.True(s.locked.activeSelf);
		Assert.Equal("1", s.m.fragmentsNeeded.text);
		Press(KeyCode.Return);
		Assert.Equal("frontEnd", Application.loadedLevelName);
		Press(KeyCode.A);
		Press(KeyCode.Return);
		Assert.Equal("Coop1", Application.loadedLevelName);
		// Launching Coop1 records Coop2, its right-hand neighbour, as the next level.
		Assert.Equal("Coop2", PlayerPrefs.GetString("nextLevelLoadName"));

		// No intro cut scene is registered in this test, and Return on Level1 loads Level1 itself
		// and records Level2 as the next level.
		Load();
		Click("goToLevelSelect");
		Press(KeyCode.Return);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Equal("Level2", PlayerPrefs.GetString("nextLevelLoadName"));
		NoErrors();
	}

	[Fact]
	public void F3_NodeProgressAndTotals()
	{
		PlayerPrefs.SetInt("Level1glitches", 3);
		PlayerPrefs.SetInt("Level2glitches", 1);
		PlayerPrefs.SetFloat("Level2targetTime", 99f);
		PlayerPrefs.SetInt("Coop1glitches", 2);
		FrontEnd s = Load();
		Host.Run(0.6f);
		// Level1, with all 3 fragments, shows greenMat; Level2, with 1, keeps origMat.
		Assert.Same(s.n1.greenMat, s.n1.box.sharedMaterial);
		Assert.Same(s.n2.origMat, s.n2.box.sharedMaterial);
		// The main count is 3 + 1 = 4; the co-op count holds only Coop1's 2.
		Assert.Equal("4/20", s.m.totalDataCollectedNumLabel.text);
		Assert.Equal("2/40", s.m.totalCoopDataCollectedNumLabel.text);
		// Level1 had no target time and is given 180; Level2's saved 99 is kept.
		Assert.Equal(180f, PlayerPrefs.GetFloat("Level1targetTime"));
		Assert.Equal(99f, PlayerPrefs.GetFloat("Level2targetTime"));
		Assert.Equal("frontEnd", Application.loadedLevelName);

		for (int i = 1; i <= 7; i++) PlayerPrefs.SetInt("Level" + i + "glitches", 3);
		// Adds nodes for Level5 to Level7 with IDs 15 to 17, apart from the IDs 1 to 7 already in
		// the scene.
		System.Action more = () => { for (int i = 5; i <= 7; i++) Node("Level" + i, i + 10, 0, false, new Vector3(i * 10f, 0f, 10f)); };
		Load(more);
		Host.Run(0.6f);
		// With every level at 3 fragments, the front end goes on to theEnd and saves seenEnd as 5.
		Assert.Equal("theEnd", Application.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("seenEnd"));

		// With seenEnd saved, the next load stays on the front end; 7 levels × 3 = 21 fragments
		// are counted.
		s = Load(more);
		Host.Run(0.6f);
		Assert.Equal("frontEnd", Application.loadedLevelName);
		Assert.Equal("21/20", s.m.totalDataCollectedNumLabel.text);
		NoErrors();
	}

	[Fact]
	public void F4_NewGameOrResume()
	{
		Host.RegisterLevel(2, "introCutScene", () => { });
		FrontEnd s = Load();
		// Without a playedGame save the button reads NEW GAME, and clicking it loads level index
		// 2.
		Assert.Equal("NEW GAME", s.m.newGameButton.text);
		Click("newGameOrResume");
		Assert.Equal(2, Application.loadedLevel);

		PlayerPrefs.SetInt("playedGame", 5);
		// With lastLevel saved as 2, resume opens the map on Level2 and shows the back button.
		PlayerPrefs.SetInt("lastLevel", 2);
		PlayerPrefs.SetInt("Level1glitches", 3);
		s = Load();
		Assert.Equal("RESUME", s.m.newGameButton.text);
		Click("newGameOrResume");
		Assert.Same(s.n2.transform, s.m.currentNode);
		Assert.True(s.m.isEnabled && s.levelSelect.activeSelf && s.back.activeSelf);
		Assert.False(s.mainMenu.activeSelf);

		// A levelSelect save of 1 opens the map directly on Level1, and the save is then set to
		// -1.
		PlayerPrefs.SetInt("levelSelect", 1);
		s = Load();
		Host.Run(0.6f);
		Assert.True(s.m.isEnabled && s.levelSelect.activeSelf);
		Assert.Same(s.n1, s.m.currentNodeComp);
		Assert.Equal(-1, PlayerPrefs.GetInt("levelSelect"));
		NoErrors();
	}

	[Fact]
	public void F5_OptionsSavedAndReset()
	{
		PlayerPrefs.SetInt("Level2glitches", 1);
		PlayerPrefs.SetInt("playedGame", 5);
		PlayerPrefs.SetInt("tutA", 5);
		FrontEnd s = Load();
		levelNodeManager m = s.m;
		UILabel[] labels = { m.VRModeLabel, m.controllerModeLabel, m.coopModeLabel, m.invertAxisLabel, m.invertAxisLabelP2, m.invertSticksLabel, m.musicActive, m.sfxActive, m.p1SensitvityLabel, m.p2SensitvityLabel };
		// The defaults shown before any option has been saved.
		Assert.Equal("OFF OFF Keyboard & Pad OFF OFF OFF ON ON 1 1", Texts(labels));
		Click("showOptions");
		Assert.True(s.options.activeSelf && s.back.activeSelf);
		// p1SensitvityUp is clicked twice, going from 1 to 1.2 in steps of 0.1, and
		// p2SensitvityDown once, going from 1 to 0.9.
		foreach (string b in new[] { "VRModePressed", "controllerModePressed", "toggleDoubleController", "toggleInvertAxis", "toggleInvertAxisP2", "toggleInvertSticks", "toggleMusic", "toggleSfx", "p1SensitvityUp", "p1SensitvityUp", "p2SensitvityDown" })
			Click(b);
		string on = "ON ON Pad & Pad ON ON ON OFF OFF 1.2 0.9";
		Assert.Equal(on, Texts(labels));
		Assert.Equal("5 1 1 5 5 5 -1 -1", Prefs("VRMode", "controllerMode", "doubleControllers", "invertY", "invertYP2", "sticksInverted", "music", "sfx"));
		// Sensitivities are floats, so they are checked within a range.
		Assert.InRange(PlayerPrefs.GetFloat("p1Sensitivity"), 1.19f, 1.21f);
		Assert.InRange(PlayerPrefs.GetFloat("p2Sensitivity"), 0.89f, 0.91f);
		Assert.True(platformData.isControllerModeStatic);
		// Turning music and sfx off sets both audio categories to volume 0.
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_MUSIC"));
		Assert.Equal(0f, AudioController.GetCategoryVolume("CL_SFX"));

		// A fresh load reads all ten settings back from PlayerPrefs.
		s = Load();
		m = s.m;
		Assert.Equal(on, Texts(m.VRModeLabel, m.controllerModeLabel, m.coopModeLabel, m.invertAxisLabel, m.invertAxisLabelP2, m.invertSticksLabel, m.musicActive, m.sfxActive, m.p1SensitvityLabel, m.p2SensitvityLabel));
		Host.Run(0.6f);
		// Only Level2's 1 fragment is saved.
		Assert.Equal("1/20", m.totalDataCollectedNumLabel.text);
		Click("showOptions");
		Click("showResetDataQuestion");
		Assert.True(s.reset.activeSelf);
		Assert.False(s.options.activeSelf);
		Click("yesResetData");
		// The reset zeroes the VR, inversion, playedGame, fragment and tutorial saves, but leaves
		// music and sfx at 5.
		Assert.Equal("0 0 0 5 5 0 0 0", Prefs("VRMode", "invertY", "sticksInverted", "music", "sfx", "playedGame", "Level2glitches", "tutA"));
		Assert.Equal("OFF OFF OFF ON ON", Texts(m.VRModeLabel, m.invertAxisLabel, m.invertSticksLabel, m.musicActive, m.sfxActive));
		Assert.Equal("NEW GAME 0/20", Texts(m.newGameButton, m.totalDataCollectedNumLabel));
		Assert.True(s.options.activeSelf && !s.reset.activeSelf);
		NoErrors();
	}

	[Fact]
	public void F6_FrontEndPanels()
	{
		Host.RegisterLevel(2, "vsMode01", () => { });
		FrontEnd s = Load();
		Host.Run(0.6f);
		// With no map open, the camera sits at the main menu node (0, 0, 50) plus (-5, 10, -5).
		Near(new Vector3(-5f, 10f, 45f), s.cam.position);
		Assert.True(s.mainMenu.activeSelf);
		Assert.False(s.readMe.activeSelf || s.credits.activeSelf || s.back.activeSelf);

		Click("readMePressed");
		Assert.True(s.readMe.activeSelf && s.back.activeSelf);
		Assert.False(s.mainMenu.activeSelf);
		Click("backButtonPressed");
		Assert.True(s.mainMenu.activeSelf);
		Assert.False(s.readMe.activeSelf || s.back.activeSelf);

		Click("creditsButtonPressed");
		Assert.True(s.credits.activeSelf && !s.mainMenu.activeSelf);
		// Escape closes the credits the same way the back button closes the read-me.
		Press(KeyCode.Escape);
		Assert.True(s.mainMenu.activeSelf && !s.credits.activeSelf);

		Click("showOptions");
		Click("showResetDataQuestion");
		// Neither Escape nor the drop button leaves the reset question; hideResetDataQuestion
		// returns to options, and Escape then returns to the main menu.
		Press(KeyCode.Escape);
		Press("P1_Drop");
		Assert.True(s.reset.activeSelf && !s.mainMenu.activeSelf);
		Click("hideResetDataQuestion");
		Press(KeyCode.Escape);
		Assert.True(s.mainMenu.activeSelf);
		Assert.False(s.options.activeSelf || s.reset.activeSelf);

		Click("quitButtonPressed");
		Assert.True(Application.isQuitting);
		Click("vsModePressed");
		Assert.Equal("vsMode01", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void F7_PurchaseUnlocksFullGameAndExpansion()
	{
		PlayerPrefs.SetInt("playedGame", 5);
		Host.RegisterLevel(2, "Level4", () => { });
		FrontEnd s = Load();
		// Loading the front end asks the store for receipts, and the host logs it.
		Assert.Contains("Log: GOT RECEIPTS", Host.log);
		Assert.False(s.m.gameIsUnlocked || s.m.expansion1Bought);

		Click("goToLevelSelect");
		// Level4 is not free, so the buy panel replaces level select and Return does not launch
		// the level.
		Press(KeyCode.W);
		Assert.True(s.buyFull.activeSelf);
		Assert.False(s.levelSelect.activeSelf);
		Press(KeyCode.Return);
		Assert.Equal("frontEnd", Application.loadedLevelName);
		Click("BuyFullGameButton");
		// The host fails the purchase, and the IAP manager writes the failure to its debug label.
		Assert.StartsWith("OuyaPurchaseOnFailure", s.iap.debugText.text);
		Assert.False(s.m.gameIsUnlocked);

		Press(KeyCode.Escape);
		Click("expansion1ButtonPressed");
		Assert.True(s.dlcLabel.activeSelf);
		// The buy expansion panel sits on its appear target 100 units down.
		Near(new Vector3(0f, -100f, 0f), s.buyDlc.transform.position);
		// Cleared so the next check sees only the expansion purchase's message.
		s.iap.debugText.text = "";
		Press(KeyCode.Return);
		Assert.StartsWith("OuyaPurchaseOnFailure", s.iap.debugText.text);
		Assert.Equal("frontEnd", Application.loadedLevelName);
		Assert.Equal("0 0", Prefs("autoUpdate", "expansion1Owned"));
		Assert.False(s.m.expansion1Bought);

		// A receipt for the expansion unlocks it and returns to the main menu.
		OuyaHost.DeliverReceipts("polarityExpansion1Purchase");
		Assert.True(s.m.expansion1Bought && s.mainMenu.activeSelf);
		Assert.Equal("RISE OF LINUS (DLC) UNLOCKED!", s.iap.debugText.text);
		// After one frame, a successful full purchase unlocks the game and destroys the buy
		// button, which Unity's == null reports as null.
		OuyaHost.DeliverPurchaseSuccess("polarityFullPurchase");
		Host.Frame();
		Assert.True(s.m.gameIsUnlocked && s.buyButton == null);
		Assert.Equal("1 1", Prefs("autoUpdate", "expansion1Owned"));

		// With the expansion owned, its button opens level select instead of the buy label.
		Click("expansion1ButtonPressed");
		Assert.True(s.levelSelect.activeSelf);
		Assert.False(s.dlcLabel.activeSelf);
		Press(KeyCode.Escape);
		Click("goToLevelSelect");
		Press(KeyCode.W);
		Assert.True(s.levelSelect.activeSelf && !s.buyFull.activeSelf);
		Press(KeyCode.Return);
		// With the game unlocked, Return on Level4 launches it.
		Assert.Equal("Level4", Application.loadedLevelName);

		s = Load();
		// A fresh load keeps both unlocks.
		Assert.True(s.m.gameIsUnlocked && s.m.expansion1Bought && s.buyButton == null);
		NoErrors();
	}
}
