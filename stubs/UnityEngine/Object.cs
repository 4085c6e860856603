// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// and Transform, with only the members that the game's scripts call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a GameObject, or a component's whole GameObject, with its children.</summary>
		public static Object Instantiate(Object original)
		{
			Transform source = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			GameObject copy = Engine.Clone(source.gameObject);
			if (original is GameObject) return copy;
			return copy.GetComponent(original.GetType());
		}

		/// <summary>Destroyed at the end of the frame, as in Unity.</summary>
		public static void Destroy(Object obj) { if (obj) Engine.destroyQueue.Add(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is GameObject ? (GameObject)obj : ((Component)obj).gameObject;
			go.transform.root.gameObject.persistent = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				Component found = go.activeInHierarchy ? go.GetComponent(type) : null;
				if (found) return found;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		internal bool asset;
		private bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Wakes what becomes active for the first time; stops coroutines of what goes inactive.</summary>
		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.Wake(this);
			else Engine.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds the components that RequireComponent names first, as Unity does.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!GetComponent(req.type)) AddComponent(req.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			// The name is copied once, so renaming the GameObject later leaves its components'
			// names behind. In Unity, a component's name is always its GameObject's.
			c.name = name;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Transform t in transform.SelfAndDescendants())
				if (t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.components.OfType<T>().Where(c => !c.destroyed));
			return list.ToArray();
		}

		/// <summary>
		/// A tag that is not defined simply gives false in this stub, unlike Unity, which throws.
		/// FindGameObjectWithTag likewise returns null here instead of throwing.
		/// </summary>
		public bool CompareTag(string value) { return tag == value; }

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		/// <summary>
		/// Matches the whole name only; Unity also reads a slash in the name as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public bool CompareTag(string value) { return gameObject.CompareTag(value); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: setting it calls no OnEnable or OnDisable, unlike Unity's enabled
		/// property.
		/// </summary>
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>Its messages (Awake, Start, Update, ...) are found by name and sent by the Engine.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awakened, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName, value), methodName);
		}

		public void StopCoroutine(string methodName) { Engine.coroutines.RemoveAll(c => c.owner == this && c.name == methodName); }
		public void StopCoroutine(IEnumerator routine) { Engine.coroutines.RemoveAll(c => c.owner == this && c.routine == routine); }
	}

	/// <summary>Position, rotation and scale relative to the parent; setting the parent keeps the world position.</summary>
	public class Transform : Component
	{
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			// Keeps world position and rotation but not scale, unlike Unity, whose parent setter
			// also keeps the world scale.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 point) { return position + rotation * Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (Transform child in children.ToArray())
				foreach (Transform t in child.SelfAndDescendants()) yield return t;
		}
	}
}
