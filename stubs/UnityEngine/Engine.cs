// Stand-in for Unity's player loop: scenes that the host registers, messages sent by name,
// coroutines, Instantiate and Destroy, and one fixed frame step. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object wait;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds, until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame : YieldInstruction { }

	/// <summary>
	/// What Unity's player does: holds the scenes, wakes and starts the scripts and runs the frames.
	/// </summary>
	public static class Engine
	{
		/// <summary>Seconds of one frame, and of one physics step, at a time scale of 1.</summary>
		public const float FrameTime = 0.02f;
		public static readonly string[] Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Floor" };
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static string sceneToLoad;
		private static bool building;
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Takes an object out of the scene, as a prefab asset that only Instantiate copies.</summary>
		public static GameObject Asset(GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants())
			{
				objects.Remove(t.gameObject);
				t.gameObject.asset = true;
				behaviours.RemoveAll(b => b.gameObject == t.gameObject);
			}
			return go;
		}

		/// <summary>Clears everything, the kept objects too, and loads the first scene.</summary>
		public static void Start(string scene)
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			coroutines.Clear();
			destroyQueue.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Clear();
			Physics.ignored.Clear();
			Load(scene);
		}

		internal static void Load(string scene)
		{
			sceneToLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.persistent && go.transform.parent == null) DestroyNow(go);
			Application.loadedLevelName = scene;
			building = true;
			try { Scenes[scene](); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Wake(go);
			Flush();
		}

		/// <summary>One frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, end of frame.</summary>
		public static void Step()
		{
			// Each frame lasts exactly FrameTime times the time scale, e.g. 0.01 s at a scale of
			// 0.5, whereas Unity measures deltaTime from the real frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.awakened && !b.started && !b.destroyed && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			// This runs one FixedUpdate and one physics step per frame, and none while time is
			// paused; Unity runs as many fixed steps as the elapsed time calls for, which may be
			// none or several.
			if (Time.timeScale > 0f)
			{
				Send("FixedUpdate");
				Physics.Simulate(Time.deltaTime);
			}
			Send("Update");
			Resume(false);
			Send("LateUpdate");
			Resume(true);
			Flush();
			if (sceneToLoad != null) Load(sceneToLoad);
		}

		private static void Send(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, message, null);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || c.gameObject.asset) return;
			behaviours.Add(b);
			if (!building && c.gameObject.activeInHierarchy) Awake(b);
		}

		private static void Awake(MonoBehaviour b)
		{
			if (b.awakened || b.destroyed) return;
			b.awakened = true;
			Call(b, "Awake", null);
		}

		internal static void Wake(GameObject go)
		{
			if (building || go.asset) return;
			foreach (Transform t in go.transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy)
					foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) Awake(b);
		}

		/// <summary>Calls a method by name, public or not, with no argument or the one given.</summary>
		public static object Call(MonoBehaviour b, string name, object value)
		{
			string key = b.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return null;
			try
			{
				return method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				// An exception from a script method leaves Step and skips the rest of the frame,
				// where Unity logs it and goes on with the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		private static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				coroutines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			WaitForSeconds seconds = c.wait as WaitForSeconds;
			if (seconds != null) seconds.until = Time.time + seconds.seconds;
		}

		private static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!coroutines.Contains(c) || c.owner.destroyed) continue;
				WaitForSeconds seconds = c.wait as WaitForSeconds;
				// Only null, an expired WaitForSeconds or WaitForEndOfFrame wakes a coroutine. Any
				// other yielded value, such as a nested Coroutine or a number, parks it for good,
				// where Unity waits for the nested routine or one frame.
				bool ready = endOfFrame ? c.wait is WaitForEndOfFrame : (c.wait == null || (seconds != null && Time.time >= seconds.until));
				if (ready) Advance(c);
			}
		}

		internal static void StopCoroutines(GameObject go)
		{
			HashSet<Transform> subtree = new HashSet<Transform>(go.transform.SelfAndDescendants());
			coroutines.RemoveAll(c => subtree.Contains(c.owner.transform));
		}

		/// <summary>Copies a GameObject and its children into the scene; references inside the copy point at the copy.</summary>
		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(source, null, map);
			foreach (Object o in map.Values) Remap(o, map);
			building = wasBuilding;
			Wake(copy);
			return copy;
		}

		private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActive(source.activeSelf);
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				// This is a shallow copy, so private fields keep the source's values and lists are
				// shared with it. Unity copies only serialized fields and gives serialized lists
				// their own copies.
				Component copy = (Component)c.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.gameObject = go;
				MonoBehaviour b = copy as MonoBehaviour;
				if (b != null) b.awakened = b.started = false;
				go.components.Add(copy);
				map[c] = copy;
				Added(copy);
			}
			for (int i = 0; i < source.transform.childCount; i++) CloneTree(source.transform.GetChild(i).gameObject, go.transform, map);
			return go;
		}

		private static void Remap(Object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(o) as Object;
					if ((object)value != null && map.ContainsKey(value)) f.SetValue(o, map[value]);
					Object[] array = f.GetValue(o) as Object[];
					if (array != null && array.Any(a => (object)a != null && map.ContainsKey(a)))
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
							if ((object)array[i] != null && map.ContainsKey(array[i])) copy.SetValue(map[array[i]], i);
						f.SetValue(o, copy);
					}
				}
			}
		}

		private static void Flush()
		{
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o is GameObject) DestroyNow((GameObject)o);
				else if (o is Component) DestroyComponent((Component)o);
			}
		}

		private static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform t in go.transform.SelfAndDescendants().Reverse())
			{
				foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			go.transform.parent = null;
		}

		private static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				coroutines.RemoveAll(r => r.owner == b);
				if (b.awakened) Call(b, "OnDestroy", null);
				behaviours.Remove(b);
			}
			c.destroyed = true;
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}
	}
}
