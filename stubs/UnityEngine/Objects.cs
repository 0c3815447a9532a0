// Stand-in for the Unity engine (not Unity's code): objects, components, coroutines and the
// frame loop that the host (Player) drives through Engine. Only what ATLAS calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

	public class Object
	{
		public string name { get; set; }
		public HideFlags hideFlags { get; set; }
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (var c in go.components) c.destroyed = true;
				foreach (Transform child in go.transform) Destroy(child.gameObject);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				GameObject.all.Remove(go);
			}
			else if (obj is Component comp && comp.gameObject != null)
			{
				comp.gameObject.components.Remove(comp);
			}
		}

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		Transform _transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			all.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public bool active { get { return !destroyed; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		// Finds by name, or by path "A/B" from a root ("/A/B" too).
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (var go in all) if (go.name == name) return go;
				return null;
			}
			string[] parts = name.TrimStart('/').Split('/');
			foreach (var go in all)
			{
				if (go.name != parts[0] || go.transform.parent != null) continue;
				Transform t = go.transform;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.FindChild(parts[i]);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			go.AddComponent<MeshRenderer>();
			go.AddComponent<MeshCollider>();
			return go;
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (c.GetType().Name == type) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Awake(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
		}

		internal static IEnumerable<T> AllComponents<T>() where T : Component
		{
			foreach (var go in all.ToArray())
				foreach (var c in go.components.ToArray())
					if (c is T t && !c.destroyed) yield return t;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;

		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		internal Transform FindChild(string n)
		{
			foreach (var c in children) if (c.gameObject.name == n) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, new Vector3(0, 1, 0));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object waitingFor;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitUntil : IWaitable
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		bool IWaitable.Waiting { get { return !predicate(); } }
	}

	// What a coroutine can wait on besides the yield instructions: WWW, AsyncOperation, WaitUntil.
	internal interface IWaitable { bool Waiting { get; } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { owner = this };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			Engine.Step(co, Engine.Phase.Start);
			return co;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void StopAllCoroutines()
		{
			foreach (var co in Engine.coroutines) if (co.owner == this) co.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Time
	{
		internal const float step = 1f / 30f;
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float deltaTime { get { return step; } }
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		public static float timeScale { get { return 1f; } }
	}

	/// <summary>The host's side of the stand-in: what Unity's player does for a scene. Player calls it.</summary>
	public static class Engine
	{
		internal enum Phase { Start, Frame, EndOfFrame }
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Folder that holds Application.persistentDataPath, dataPath and the PlayerPrefs file.</summary>
		public static string Folder { get { return Application.hostFolder; } set { Application.hostFolder = value; } }

		/// <summary>The controls drawn by OnGUI in the last frame.</summary>
		public static IReadOnlyList<DrawnControl> Drawn { get { return GUI.HostLastFrame; } }

		public static void MoveMouse(float x, float y) { Input.HostMove(x, y); }
		public static void Click(float x, float y) { Input.HostClick(x, y); }
		public static void Type(string text) { Input.HostType(text); }
		public static void Key(KeyCode key) { Input.HostKey(key); }

		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour mb) Call(mb, "Awake");
		}

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
		public static void Frame()
		{
			var behaviours = new List<MonoBehaviour>();
			foreach (var mb in GameObject.AllComponents<MonoBehaviour>()) if (mb.enabled) behaviours.Add(mb);
			foreach (var mb in behaviours)
			{
				if (!started.Add(mb) || mb.destroyed) continue;
				MethodInfo start = Find(mb, "Start");
				if (start == null) continue;
				object r = start.GetParameters().Length == 0 ? start.Invoke(mb, null) : null;
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			foreach (var mb in behaviours) if (!mb.destroyed) Call(mb, "Update");
			Run(Phase.Frame);
			foreach (var mb in behaviours) if (!mb.destroyed) Call(mb, "LateUpdate");
			GUI.HostBeginFrame();
			foreach (var mb in behaviours)
			{
				if (mb.destroyed || Find(mb, "OnGUI") == null) continue;
				GUI.HostBeginOnGUI();
				Call(mb, "OnGUI");
				GUI.HostEndOnGUI();
			}
			GUI.HostEndFrame();
			Run(Phase.EndOfFrame);
			Input.HostEndFrame();
			Time.frameCount++;
			Time.time += Time.step;
		}

		static void Run(Phase phase)
		{
			foreach (var co in coroutines.ToArray()) Step(co, phase);
			coroutines.RemoveAll(c => c.done);
		}

		// Advances a coroutine if what it waits on is over, to its next yield.
		internal static void Step(Coroutine co, Phase phase)
		{
			if (co.done) return;
			if (co.owner.destroyed) { co.done = true; return; }
			if (phase != Phase.Start && !Ready(co.waitingFor, phase)) return;
			co.waitingFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogError(ex.InnerException ?? ex);
					co.done = true;
					return;
				}
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.waitingFor = Time.time + w.seconds;
				else if (y is WaitForEndOfFrame || y is Coroutine || y is IWaitable) co.waitingFor = y;
				else co.waitingFor = Time.frameCount;
				return;
			}
			co.done = true;
		}

		static bool Ready(object w, Phase phase)
		{
			switch (w)
			{
				case null: return true;
				case int frame: return phase == Phase.Frame && Time.frameCount > frame;
				case float until: return phase == Phase.Frame && Time.time >= until;
				case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
				case Coroutine other: return phase == Phase.Frame && other.done;
				case IWaitable iw: return phase == Phase.Frame && !iw.Waiting;
				default: return false;
			}
		}

		static MethodInfo Find(object target, string method)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, Any | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				if (m != null) return m;
			}
			return null;
		}

		static void Call(MonoBehaviour mb, string method)
		{
			MethodInfo m = Find(mb, method);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, null);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex) { Debug.LogError(ex.InnerException); }
		}
	}
}
