// Stand-in for the Unity 4 engine (UnityEngine), not Unity itself: objects, components, their lifecycle and
// the frame loop, driven by a host program. Only what the game's scripts and the example call, done plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's side: scene builders, frames, input, and the one writer that all reports go to.
	public static class Engine
	{
		public const float FrameTime = 0.05f;
		public static TextWriter Out = Console.Out;
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>(), destroys = new List<Pending>();
		internal static readonly Queue<Action> later = new Queue<Action>();
		internal static string pendingLevel;
		internal static bool building;

		internal class Pending
		{
			public Object target;
			public string method;
			public float due;
		}

		public static void Report(string line)
		{
			Out.WriteLine(line);
		}

		// The mouse at a point of the 800x480 screen (GUI coordinates, top left), pressed and/or released.
		public static void Mouse(float x, float y, bool down, bool up)
		{
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Input.down = down;
			Input.up = up;
			GUI.click = up ? new Vector3(x, y, 0) : (Vector3?)null;
		}

		public static void Key(KeyCode key)
		{
			Input.key = key;
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			if (later.Count > 0)
				later.Dequeue()();
			var live = All<MonoBehaviour>();
			foreach (var b in live)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (var b in live)
				if (Runs(b)) Call(b, "Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
				if (invokes.Remove(i))
					Call((MonoBehaviour)i.target, i.method);
			foreach (var a in All<NavMeshAgent>())
				a.Step();
			foreach (var b in All<MonoBehaviour>())
			{
				GUI.matrix = Matrix4x4.identity;
				Call(b, "OnGUI");
			}
			GUI.EndFrame();
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
				if (destroys.Remove(d)) Remove(d.target);
			Input.down = Input.up = false;
			Input.key = KeyCode.None;
			GUI.click = null;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Load(string level)
		{
			Report("LoadLevel: " + level);
			foreach (var o in objects.Where(o => !o.Root.keep).ToList())
				Remove(o);
			int first = objects.Count;
			building = true;
			Action build;
			if (Scenes.TryGetValue(level, out build))
				build();
			building = false;
			foreach (var o in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
				Activate(o);
		}

		internal static void Later(Action action)
		{
			later.Enqueue(action);
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b);
		}

		public static IEnumerable<T> All<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled).ToList();
		}

		internal static void Activate(GameObject o)
		{
			if (!o.activeInHierarchy)
				return;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (b.enabled) Call(b, "OnEnable");
			}
			foreach (var c in o.transform.children.ToList())
				Activate(c.gameObject);
		}

		internal static void Remove(Object target)
		{
			var c = target as Component;
			if (c != null) { c.gameObject.components.Remove(c); return; }
			var o = (GameObject)target;
			foreach (var child in o.transform.children.ToList())
				Remove(child.gameObject);
			o.destroyed = true;
			o.transform.parent = null;
			objects.Remove(o);
			invokes.RemoveAll(i => ((MonoBehaviour)i.target).gameObject == o);
		}

		// Calls a script's method by name, whatever its access; with a parameter it gets the value (or its default).
		internal static bool Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = null;
			for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			if (m == null)
				return false;
			var ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				var type = ps[0].ParameterType;
				args = new[] { value == null ? (type.IsValueType ? Activator.CreateInstance(type) : null) : type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
			}
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { Report(e.InnerException.ToString()); }
			return true;
		}

		// Instantiate: a copy of the whole hierarchy; references inside it point at the copy's own parts.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			var copy = Copy(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
				for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent, Dictionary<object, object> map)
		{
			var o = new GameObject(from.name) { tag = from.tag, activeSelf = parent != null && from.activeSelf };
			o.transform.parent = parent;
			o.transform.localPosition = from.transform.localPosition;
			o.transform.rotation = from.transform.rotation;
			o.transform.localScale = from.transform.localScale;
			map[from] = o;
			map[from.transform] = o.transform;
			foreach (var c in from.components)
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.on = c.on;
				o.Attach(n);
				map[c] = n;
			}
			foreach (var child in from.transform.children)
				Copy(child.gameObject, o.transform, map);
			return o;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped))
				return mapped;
			var array = value as Object[];
			if (array == null)
				return value;
			var copy = (Object[])array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy[i] = (Object)Remap(copy[i], map);
			return copy;
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add(new Engine.Pending { target = obj, due = Time.time + t });
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var copy = Engine.Clone((GameObject)original);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal bool keep, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; internal set; } = true;
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		internal GameObject Root { get { return transform.parent == null ? this : transform.parent.gameObject.Root; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy && !Engine.building)
				Engine.Activate(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			var b = c as MonoBehaviour;
			if (b != null && activeInHierarchy && !Engine.building)
			{
				b.awoken = true;
				Engine.Call(b, "Awake");
				Engine.Call(b, "OnEnable");
			}
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received)
				Engine.Report("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool on = true;

		public virtual bool enabled { get { return on; } set { on = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	// A child's position follows its parent by its local offset; rotations are each transform's own.
	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT == null ? value : value - parentT.position; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}
	}
}
