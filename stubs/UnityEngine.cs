// Stand-in for the Unity engine (UnityEngine): the objects, components, frames, scene loads and
// Instantiate that the game's scripts use. It is not Unity and draws nothing; EngineHost lets the
// host program in example/ build scenes and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public string name;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => EngineHost.toDestroy.Add(obj);

		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keep = true;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			GameObject copy = Copy((GameObject)original, null, map, pairs);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Public fields are copied; a reference into the copied hierarchy points at its copy.
			foreach (var (from, to) in pairs)
			{
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(from);
						f.SetValue(to, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
					}
				}
			}
			foreach (var (_, to) in pairs)
			{
				to.gameObject.Attach(to);
			}
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => c is not Transform))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in source.transform.children)
			{
				Copy(child.gameObject, copy.transform, map, pairs);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab;
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal bool IsPrefab => prefab || transform.parent != null && transform.parent.gameObject.IsPrefab;

		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (Component c in GetComponentsInChildren<Component>())
			{
				EngineHost.Awake(c);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			EngineHost.components.Add(c);
			EngineHost.Awake(c);
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : class => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() where T : class =>
			Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

		public T GetComponentInParent<T>() where T : class
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		/// <summary>An active object by name, or by a path of names from it down.</summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/', 2);
			foreach (GameObject g in EngineHost.objects.Where(g => g.name == parts[0] && g.activeInHierarchy && !g.IsPrefab))
			{
				Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
				if (t != null && t.gameObject.activeInHierarchy)
				{
					return t.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		private Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform == null ? localPosition
				: parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale;
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		/// <summary>A direct child by name, active or not, or a path of names below it.</summary>
		public Transform Find(string name)
		{
			string[] parts = name.Split('/', 2);
			Transform child = children.Find(c => c.gameObject.name == parts[0]);
			return child == null || parts.Length == 1 ? child : child.Find(parts[1]);
		}
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>A folder under the user's local data folder, or the one that UNITY_PERSISTENT_DATA_PATH names.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "zombie-dock");
				}
				System.IO.Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>Tells the host to end; the process itself goes on.</summary>
		public static void Quit() => EngineHost.quitRequested = true;
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> values;
		internal static string loadedFrom;

		private static string FilePath => System.IO.Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

		// Read at first use from the data folder in force.
		private static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom != FilePath)
				{
					loadedFrom = FilePath;
					values = System.IO.File.Exists(loadedFrom)
						? System.IO.File.ReadAllLines(loadedFrom).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : string.Empty;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static void SetString(string key, string value) => Values[key] = value;
		public static void Save() => System.IO.File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
	}

	/// <summary>
	/// The engine's part that the host drives: frames, the end-of-frame destroys and scene loads.
	/// </summary>
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingScene;
		public static bool quitRequested;
		/// <summary>Builds the scene of the given name; called after the frame that asked for it.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>Forgets every object and all state kept between scenes, as a new start of the program.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
			{
				Remove(g);
			}
			toDestroy.Clear();
			pendingScene = null;
			quitRequested = false;
			Time.timeScale = 1;
			Time.time = 0;
			PlayerPrefs.loadedFrom = null;
			Social.Active = null;
			GooglePlayGames.PlayGamesPlatform.instance = null;
		}

		/// <summary>Marks an object as a prefab: it and its children stay out of frames, Find and Raycast, and
		/// outlive scene loads as Unity's assets do.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.prefab = true;
			return g;
		}

		/// <summary>The live components of a type: not destroyed, active, not part of a prefab.</summary>
		public static IEnumerable<T> Live<T>() where T : class =>
			components.Where(c => !c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.IsPrefab).OfType<T>();

		/// <summary>One frame: Start where due, Update on every enabled component, then destroys and a scene load.</summary>
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Component> running = Live<Component>().ToList();
			foreach (Component c in running.Where(Runs))
			{
				if (!c.started)
				{
					c.started = true;
					Call(c, "Start");
				}
			}
			foreach (Component c in running.Where(c => c.started && Runs(c)))
			{
				Call(c, "Update");
			}
			foreach (GameObject g in toDestroy.OfType<GameObject>().ToList())
			{
				Remove(g);
			}
			toDestroy.Clear();
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep && !g.prefab).ToList())
				{
					Remove(g);
				}
				sceneBuilder(scene);
			}
		}

		private static bool Runs(Component c) =>
			!c.destroyed && c.gameObject.activeInHierarchy && !c.gameObject.IsPrefab && (c is not Behaviour b || b.enabled);

		internal static void Awake(Component c)
		{
			if (!c.awoken && c.gameObject.activeInHierarchy && !c.gameObject.IsPrefab)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
		}

		/// <summary>Calls a method of that name, public or not, as Unity calls its messages; an exception is reported and the frame goes on.</summary>
		internal static void Call(Component c, string method)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
				{
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[(type, method)] = m;
			}
			try
			{
				m?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(type.Name + "." + method + ": " + e.InnerException);
			}
		}

		private static void Remove(GameObject g)
		{
			foreach (GameObject d in g.Tree().ToList())
			{
				d.destroyed = true;
				objects.Remove(d);
				foreach (Component c in d.components)
				{
					if (c.awoken)
					{
						Call(c, "OnDestroy");
					}
					c.destroyed = true;
					components.Remove(c);
				}
			}
			g.transform.parent?.children.Remove(g.transform);
		}
	}
}
