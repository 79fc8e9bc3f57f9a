using UnityEngine;

/// <summary>Builds scenes in code, as a scene file would have: objects, tags, children and inspector fields.</summary>
public static class Scene
{
	public static GameObject Obj(string name, string tag = "Untagged", Transform parent = null, Vector3? at = null)
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent;
		if (at.HasValue) go.transform.position = at.Value;
		return go;
	}

	public static T Obj<T>(string name, string tag = "Untagged", Transform parent = null, Vector3? at = null) where T : Component
	{
		return Obj(name, tag, parent, at).AddComponent<T>();
	}

	public static BoxCollider Box(GameObject go, Vector3 size, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	public static GameObject Floor() { GameObject f = Obj("Floor", at: new Vector3(0f, -0.5f, 0f)); Box(f, new Vector3(200f, 1f, 200f)); return f; }

	/// <summary>The handles of a level scene built by <see cref="Level"/>.</summary>
	public class LevelScene
	{
		public CL_FPSController player;
		public dragObjectCL drag;
		public m_gameManager game;
		public CL_HUDManager hud;
		public resultManager results;
		public nextLevelIDString nextLevel;
		public UILabel nextLevelLabel, objectiveLabel;
		public Camera endCam;
	}

	/// <summary>
	/// A one-player level as its scene file holds it: the player (CharacterController, CharacterMotor, CL_FPSController,
	/// a "Main Camera" child with dragObjectCL), the game manager, the HUD, the results panel and the tagged objects
	/// the scripts look up. Frames are not run.
	/// </summary>
	public static LevelScene Level(int nextLevelRequirement = 0, string nextLevelName = "Level2")
	{
		LevelScene s = new LevelScene();
		Floor();
		GameObject player = Obj("Player", "Player", at: new Vector3(0f, 1f, 0f));
		player.AddComponent<CharacterController>();
		player.AddComponent<CharacterMotor>();
		s.player = player.AddComponent<CL_FPSController>();
		s.player.player1 = true;
		s.player.pcController = true;
		s.player.inverterLight = Obj<Light>("InverterLight", parent: player.transform);
		GameObject cam = Obj("Main Camera", "MainCamera", player.transform, new Vector3(0f, 1.6f, 0f));
		cam.AddComponent<Camera>();
		cam.AddComponent<vp_FPSCamera_polarity>();
		s.drag = cam.AddComponent<dragObjectCL>();
		s.player.dragObject_CL = s.drag;

		s.game = Obj<m_gameManager>("GameManager", "gameManager");
		s.nextLevel = Obj<nextLevelIDString>("NextLevelID", "nextLevelIDObj");
		s.nextLevel.nextLevelID = nextLevelName;
		s.nextLevel.nextLevelGlitchReq = nextLevelRequirement;
		s.objectiveLabel = Obj<UILabel>("Objective", "objectiveLabel");
		s.hud = Obj<CL_HUDManager>("HUD", "HUDManager");
		Obj<UISprite>("PolarityHUD", "playerPolarityHUD");
		Obj("PolarityNGUI", "polarityHUD");
		Obj("Crosshair", "crosshair");
		Obj("Cursor", "cursor");
		Obj<Joystick>("LeftStick", "v_leftStick");
		Obj<Joystick>("RightStick", "v_rightStick");
		Obj("PausePanel", "pausePanel").AddComponent<UIPanel>();
		Obj<UILabel>("PauseData", "glitchPauseNum");

		GameObject resultPanel = Obj("ResultPanel", "resultPanel");
		resultPanel.AddComponent<UIPanel>();
		s.results = Obj<resultManager>("Results", "resultManager", resultPanel.transform);
		s.results.timeShowLabel = Obj<UILabel>("Time", parent: resultPanel.transform);
		s.results.glitchShowPanel = Obj<UILabel>("Fragments", parent: resultPanel.transform);
		CL_MenuHandler menu = s.results.gameObject.AddComponent<CL_MenuHandler>();
		menu.origButton = Obj<CL_ButtonSelecter>("NextButton", parent: s.results.transform);
		s.nextLevelLabel = Obj<UILabel>("NextLevelLabel", "nextLevelLabel", menu.origButton.transform);
		s.endCam = Obj<Camera>("EndCam", "endLevelCam");
		s.endCam.enabled = false;
		return s;
	}

	/// <summary>Registers the level under a name and loads it, so Application.loadedLevelName is its name.</summary>
	public static LevelScene LoadLevel(string name = "Level1", int nextLevelRequirement = 0)
	{
		LevelScene s = null;
		Host.RegisterLevel(1, name, () => s = Level(nextLevelRequirement));
		Application.LoadLevel(name);
		return s;
	}
}
