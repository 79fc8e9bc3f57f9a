// Stand-in for the Unity 4 engine's built-in components that draw, light or sound: Renderer, Material, Camera,
// Light, TextMesh, GUIText, GUITexture, AudioSource, AudioListener, Animation. State only: nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureScale = source.mainTextureScale;
			foreach (var pair in source.offsets) offsets[pair.Key] = pair.Value;
		}

		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero; }
	}

	public class Renderer : Component
	{
		Material shared = new Material();
		bool instanced;

		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }

		public Material material
		{
			get
			{
				if (!instanced && shared != null) { shared = new Material(shared); instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}

		public Material[] materials { get { return new[] { material }; } }

		/// <summary>A copy made by Instantiate shares the material until it asks for its own.</summary>
		internal void ShareMaterial() { instanced = false; }
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * tan * aspect, (position.y / Screen.height * 2f - 1f) * tan, 1f);
			// Starts the ray at the camera position and spans the whole screen, whereas Unity
			// starts it on the near clip plane and uses the camera's pixel rectangle.
			return new Ray(transform.position, transform.rotation * local.normalized);
		}
	}

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
	}

	public class GUITexture : GUIElement
	{
		public Rect pixelInset { get; set; }
		public Texture texture { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	public sealed class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get; set; } = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public bool isPlaying { get; private set; }

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new state here, whereas Unity returns null for a clip the
				// Animation lacks.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		/// <summary>
		/// Always returns true and stays playing until Stop, whereas Unity returns false for a
		/// missing clip.
		/// </summary>
		public bool Play(string animation) { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}
}
