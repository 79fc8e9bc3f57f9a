// Stand-in for the Unity 4 engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): components, lifecycle messages found by name, SendMessage, Invoke and coroutines.
// Not the engine: a plain host that runs the game's scripts the way the engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public class Object
	{
		internal bool destroyed;
		internal bool pendingDestroy;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			if (IsNull(x) || IsNull(y)) return IsNull(x) && IsNull(y);
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj.pendingDestroy) return;
			obj.pendingDestroy = true;
			Host.pendingDestroy.Add(obj);
		}

		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool isPrefab;
		bool activeSelfFlag = true;
		Transform ownTransform;

		public GameObject(string name) : this(name, Host.creatingPrefab) { }

		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			if (!prefab) Host.scene.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		internal void SetActiveSilently(bool value) { activeSelfFlag = value; }

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag) return;
			bool before = activeInHierarchy;
			activeSelfFlag = value;
			if (before != activeInHierarchy) Lifecycle.ActiveChanged(this, activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(this);
			components.Add(c);
			Lifecycle.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in transform.SelfAndDescendants())
				if (go.activeInHierarchy) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Messages.Send(new[] { this }, methodName, value, options);
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			Messages.Send(transform.SelfAndDescendants().ToList(), methodName, parameter, options);
		}

		/// <summary>
		/// The whole argument is compared with each object's name, so a name containing '/' never
		/// matches a nested object here, whereas Unity reads such a string as a path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.LiveObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		/// <summary>
		/// Any string is accepted as a tag and an unknown one simply finds nothing, giving null
		/// here (or an empty array in FindGameObjectsWithTag); Unity throws an exception for a tag
		/// that is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host.LiveObjects().FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.LiveObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		GameObject owner;

		internal virtual void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { owner.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { owner.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (value == enabledFlag) return;
				enabledFlag = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					Messages.Call(mb, value ? "OnEnable" : "OnDisable", null, out _);
			}
		}

		internal void SetEnabledSilently(bool value) { enabledFlag = value; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt;
		internal int resumeFrame;
		internal Coroutine waitingFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		/// <summary>Runs the routine up to its next yield that waits.</summary>
		internal void Step()
		{
			while (!done)
			{
				if (waitingFor != null && !waitingFor.done) return;
				waitingFor = null;
				if (Time.time < resumeAt || Host.frameCount < resumeFrame) return;
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); done = true; return; }
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) done = true;
					continue;
				}
				object yielded = top.Current;
				if (yielded is WaitForSeconds w) { resumeAt = Time.time + w.seconds; return; }
				if (yielded is Coroutine c) { waitingFor = c; continue; }
				if (yielded is IEnumerator nested) { stack.Push(nested); continue; }
				resumeFrame = Host.frameCount + 1;
				return;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }

		public void CancelInvoke() { Host.CancelInvokes(this); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			return StartCoroutine((IEnumerator)m.Invoke(this, args));
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines)
				if (c.owner == (object)this) c.done = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>Finds the game's message methods by name, as the engine does, and calls them.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, bool withArgument)
		{
			var key = (type, name, withArgument);
			if (cache.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo best = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1 || m.IsGenericMethod) continue;
					if (best == null || (m.GetParameters().Length == 1) == withArgument) best = m;
				}
				if (best != null) break;
			}
			cache[key] = best;
			return best;
		}

		/// <summary>Calls the named method on the behaviour; exceptions are logged. False when it has none.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object value, out object result)
		{
			result = null;
			MethodInfo m = Find(mb.GetType(), name, value != null);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object arg = value;
				if (arg == null && ps[0].ParameterType.IsValueType)
				{
					Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name
						+ ": calling function " + name + " with no parameters but the function requires 1.");
					return true;
				}
				if (arg != null && !ps[0].ParameterType.IsInstanceOfType(arg))
				{
					try { arg = Convert.ChangeType(arg, ps[0].ParameterType); }
					catch (Exception) { Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name); return true; }
				}
				args = new[] { arg };
			}
			try
			{
				result = m.Invoke(mb, args);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.ToList())
			{
				if (!go || !go.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (mb) received |= Call(mb, name, value, out _);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}

	/// <summary>Awake, OnEnable and OnDisable as components are added and objects activated.</summary>
	internal static class Lifecycle
	{
		internal static void Added(Component c)
		{
			if (c is MonoBehaviour mb && !mb.gameObject.isPrefab && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Messages.Call(mb, "Awake", null, out _);
			}
			if (mb.enabled && mb) Messages.Call(mb, "OnEnable", null, out _);
		}

		internal static void ActiveChanged(GameObject root, bool active)
		{
			if (root.isPrefab) return;
			foreach (GameObject go in root.transform.SelfAndDescendants().ToList())
			{
				if (go != root && !go.activeSelf) continue;
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				{
					if (active) Wake(mb);
					else
					{
						if (mb.enabled && mb.awoken) Messages.Call(mb, "OnDisable", null, out _);
						mb.StopAllCoroutines();
					}
				}
			}
		}
	}

	/// <summary>Instantiate: a copy of the object with copies of its components' fields, children included.</summary>
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			// An original that is neither a GameObject nor a Component fails this cast with an
			// InvalidCastException, while Unity's Instantiate also copies other assets such as
			// materials.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			foreach (var pair in map) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy) Lifecycle.ActiveChanged(copy, true);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name, false);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.SetActiveSilently(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.CopyPose(source.transform, parent);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.Attach(copy);
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in source.transform.children.ToList())
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).SetEnabledSilently(b.enabled);
			for (Type t = from.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				// Every instance field declared on the script's own classes is copied, including
				// private and NonSerialized ones. Unity copies only serialized fields and resets
				// the rest to their defaults.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
					// The value is assigned as it stands apart from references remapped to the
					// copied hierarchy, so arrays, lists and other reference-type objects end up
					// shared by the original and the clone. Unity gives the clone its own copies
					// of serialized arrays, lists and serializable classes.
					f.SetValue(to, v);
				}
			}
			if (to is Renderer r) r.ShareMaterial();
		}
	}
}
