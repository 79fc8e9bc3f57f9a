// Stand-in for the Unity 4 engine's static services: Time, Input, PlayerPrefs, Application, Screen, Debug,
// GUILayout. The host (UnityEngine.Host) sets input, time and levels; nothing here talks to a device.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get { return Host.frameCount; } }
		public static float timeScale { get; set; } = 1f;
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		internal static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string[] joystickNames = new string[0];
		internal static Touch[] touchList = new Touch[0];

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
		/// <summary>
		/// Gives the same host-set value as GetAxis; in Unity GetAxis is smoothed over time and
		/// GetAxisRaw is not.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static string[] GetJoystickNames() { return (string[])joystickNames.Clone(); }
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }

		internal static void EndFrame()
		{
			keysDown.Clear(); keysUp.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
		}

		internal static void Clear()
		{
			EndFrame(); keys.Clear(); buttons.Clear(); axes.Clear();
			joystickNames = new string[0]; touchList = new Touch[0]; mousePosition = Vector3.zero;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { store[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return store.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static string GetString(string key) { return store.TryGetValue(key, out object v) && v is string s ? s : ""; }
		/// <summary>
		/// Does nothing: values live only in memory for the run, where Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.WindowsPlayer;
		public static bool isQuitting { get; internal set; }

		public static void LoadLevel(int index) { Host.Load(index, null); }
		public static void LoadLevel(string name) { Host.Load(-1, name); }
		public static bool CanStreamedLevelBeLoaded(string levelName) { return Host.LevelIndex(levelName) >= 0; }
		/// <summary>
		/// Unity closes the player; here the run goes on, with isQuitting set and a log line
		/// written.
		/// </summary>
		public static void Quit() { isQuitting = true; Debug.Log("Application.Quit"); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static bool lockCursor { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Debug
	{
		/// <summary>
		/// Always false here, where Unity gives true in the editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message) { Host.Write("Log", message); }
		public static void LogError(object message) { Host.Write("Error", message); }
		public static void LogException(Exception exception) { Host.Write("Exception", exception); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public sealed class GUILayoutOption { }

	public static class GUILayout
	{
		/// <summary>The labels drawn by the last OnGUI pass.</summary>
		public static readonly List<string> labels = new List<string>();

		/// <summary>
		/// Records the text instead of drawing it.
		/// </summary>
		public static void Label(string text, params GUILayoutOption[] options) { labels.Add(text); }
		public static void Space(float pixels) { }
	}
}
