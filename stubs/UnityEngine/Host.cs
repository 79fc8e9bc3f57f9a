// Host side of the engine stand-in (not part of the engine's API): the example and the tests call it to run
// frames, set input, register levels and reset everything. It plays the part of the engine's player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<string, (int index, Action build)> levels = new Dictionary<string, (int, Action)>();
		static (int index, string name)? levelToLoad;
		static bool inFrame;
		internal static bool creatingPrefab;
		internal static int frameCount;

		/// <summary>Everything logged through Debug, as "Kind: message".</summary>
		public static readonly List<string> log = new List<string>();

		// ---- frames ----

		public static void Frame(float deltaTime = 1f / 60f)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in Running(false)) if (!mb.started) { mb.started = true; Messages.Call(mb, "Start", null, out _); }
			// Called once per frame here, whereas Unity runs FixedUpdate at its fixed timestep,
			// zero or more times per frame.
			Each("FixedUpdate");
			Physics.Step(Time.deltaTime);
			Each("Update");
			RunInvokes();
			RunCoroutines();
			Each("LateUpdate");
			GUILayout.labels.Clear();
			// Called once per frame here, whereas Unity calls OnGUI for each GUI event, such as
			// layout and repaint, so several times a frame.
			Each("OnGUI");
			inFrame = false;
			FlushDestroy();
			Input.EndFrame();
			if (levelToLoad.HasValue) { var l = levelToLoad.Value; levelToLoad = null; DoLoad(l.index, l.name); }
		}

		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0f; t < seconds - 1e-6f; t += deltaTime) Frame(deltaTime);
		}

		static IEnumerable<MonoBehaviour> Running(bool startedOnly)
		{
			foreach (GameObject go in LiveObjects().ToList())
			{
				if (!go.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (mb && mb.enabled && go.activeInHierarchy && (mb.started || !startedOnly)) yield return mb;
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in Running(true)) Messages.Call(mb, message, null, out _);
		}

		internal static IEnumerable<GameObject> LiveObjects() { return scene.Where(go => go); }

		// ---- Invoke, coroutines, destruction ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time)
		{
			invokes.Add((owner, method, Time.time + time));
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			invokes.RemoveAll(i => i.owner == (object)owner);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.Where(i => i.due <= Time.time + 1e-5f).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Remove(i)) continue;
				if (!i.owner) continue;
				if (!Messages.Call(i.owner, i.method, null, out _))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				if (!c.done && c.resumeFrame <= frameCount) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				List<Object> batch = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (Object o in batch) if (o) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.transform.SelfAndDescendants().Reverse().ToList())
				{
					foreach (Component c in g.components.ToList()) if (!(c is Transform)) DestroyComponent(c);
					g.destroyed = true;
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				scene.RemoveAll(g => !g);
			}
			else if (obj is Component c) DestroyComponent(c);
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy) Messages.Call(mb, "OnDisable", null, out _);
				if (mb.awoken) Messages.Call(mb, "OnDestroy", null, out _);
				mb.StopAllCoroutines();
				CancelInvokes(mb);
			}
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		// ---- levels ----

		/// <summary>Registers a level: its build index, name and the code that builds its scene.</summary>
		public static void RegisterLevel(int index, string name, Action build) { levels[name] = (index, build); }

		internal static int LevelIndex(string name) { return levels.TryGetValue(name, out var l) ? l.index : -1; }

		internal static void Load(int index, string name)
		{
			if (name == null) name = levels.FirstOrDefault(l => l.Value.index == index).Key ?? "";
			if (index < 0) index = LevelIndex(name);
			if (inFrame) levelToLoad = (index, name);
			else DoLoad(index, name);
		}

		static void DoLoad(int index, string name)
		{
			Application.loadedLevel = index;
			Application.loadedLevelName = name;
			foreach (GameObject go in LiveObjects().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			if (levels.TryGetValue(name, out var l)) l.build?.Invoke();
		}

		// ---- input and screen ----

		public static void SetKey(KeyCode key, bool down)
		{
			if (down && Input.keys.Add(key)) Input.keysDown.Add(key);
			if (!down && Input.keys.Remove(key)) Input.keysUp.Add(key);
		}

		public static void SetButton(string name, bool down)
		{
			if (down && Input.buttons.Add(name)) Input.buttonsDown.Add(name);
			if (!down && Input.buttons.Remove(name)) Input.buttonsUp.Add(name);
		}

		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void SetMousePosition(Vector3 position) { Input.mousePosition = position; }
		public static void SetJoystickNames(params string[] names) { Input.joystickNames = names; }

		public static void SetTouches(params Vector2[] positions)
		{
			Input.touchList = positions.Select(p => new Touch { position = p }).ToArray();
		}

		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		/// <summary>Makes an object that is no part of the scene, as a prefab asset is: for Instantiate.</summary>
		public static GameObject CreatePrefab(string name)
		{
			creatingPrefab = true;
			try { return new GameObject(name); }
			finally { creatingPrefab = false; }
		}

		internal static void Write(string kind, object message)
		{
			string line = kind + ": " + message;
			log.Add(line);
			Console.WriteLine(line);
		}

		// ---- reset ----

		public static void Reset()
		{
			foreach (GameObject go in scene.ToList()) go.destroyed = true;
			scene.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			levels.Clear();
			levelToLoad = null;
			inFrame = false;
			frameCount = 0;
			log.Clear();
			Time.time = 0f; Time.deltaTime = 0f; Time.timeScale = 1f;
			Input.Clear();
			PlayerPrefs.store.Clear();
			Application.loadedLevel = -1; Application.loadedLevelName = ""; Application.isQuitting = false;
			Application.platform = RuntimePlatform.WindowsPlayer; Application.targetFrameRate = -1;
			Screen.width = 1280; Screen.height = 720; Screen.lockCursor = false;
			AudioListener.pause = false;
			GUILayout.labels.Clear();
			Random.source = new System.Random(0);
			// Each stand-in that keeps state of its own (physics, plug-ins) clears it in a static ResetStandIn().
			foreach (Type t in typeof(Host).Assembly.GetTypes())
				t.GetMethod("ResetStandIn", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(null, null);
		}
	}
}
