// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour, with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Copies the hierarchy and its components; the clone starts at the given place.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		public static void Destroy(Object obj) { if (!(obj is null)) Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			if (c is Behaviour b) Engine.behaviours.Add(b);
			if (c is Collider2D col) Engine.colliders.Add(col);
			Engine.Sync(this);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component { return transform.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return transform.GetComponentsInChildren<T>(includeInactive); }

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (!t.gameObject.active) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.SyncTree(this);
		}

		/// <summary>
		/// A tag that no active object carries gives null in this stub for any tag, unlike Unity,
		/// which throws when the tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in Engine.objects)
				if (!g.destroyed && g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>Calls the method of that name on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool found = false;
			// Scripts on an inactive object are called as well, unlike Unity, which sends no
			// message to inactive objects.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m) found |= Engine.Call(m, methodName, value);
			if (!found) Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject g) { owner = g; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
		{
			List<T> found = new List<T>();
			transform.Collect(found, includeInactive);
			return found.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		[SerializeField] Vector3 local;
		[SerializeField] Vector3 localEuler;
		[SerializeField] Vector3 scale = Vector3.one;

		public Vector3 localPosition { get { return local; } set { local = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return Quaternion.Wrap(localEuler); } set { localEuler = value; } }

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = scale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform)
					s = Vector3.Scale(s, p.scale);
				return s;
			}
		}

		/// <summary>
		/// Only z angles add up through the parents, with x and y kept as local, and TransformPoint
		/// rotates about z alone, unlike Unity, which composes full 3D rotations.
		/// </summary>
		float WorldZ { get { return localEuler.z + (parentTransform == null ? 0 : parentTransform.WorldZ); } }

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.TransformPoint(local); }
			set { local = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Vector3 eulerAngles
		{
			get { return Quaternion.Wrap(new Vector3(localEuler.x, localEuler.y, WorldZ)); }
			set { localEuler = new Vector3(value.x, value.y, value.z - (parentTransform == null ? 0 : parentTransform.WorldZ)); }
		}

		public Quaternion rotation
		{
			get { return new Quaternion(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			return position + Quaternion.RotateZ(Vector3.Scale(p, lossyScale), WorldZ);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 r = Quaternion.RotateZ(p - position, -WorldZ), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : r.x / s.x, s.y == 0 ? 0 : r.y / s.y, s.z == 0 ? 0 : r.z / s.z);
		}

		public void Translate(Vector3 translation) { position += Quaternion.RotateZ(translation, WorldZ); }
		public void Rotate(Vector3 eulers) { localEuler += eulers; }

		/// <summary>Setting the parent keeps the world position, rotation and scale, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position, euler = eulerAngles, lossy = lossyScale;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
				eulerAngles = euler;
				Vector3 p = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(p.x == 0 ? lossy.x : lossy.x / p.x, p.y == 0 ? lossy.y : lossy.y / p.y, p.z == 0 ? lossy.z : lossy.z / p.z);
				Engine.SyncTree(gameObject);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		internal void Collect<T>(List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !gameObject.activeInHierarchy) return;
			foreach (Component c in gameObject.components)
				if (c is T t) found.Add(t);
			foreach (Transform child in children)
				child.Collect(found, includeInactive);
		}
	}

	public class Behaviour : Component
	{
		[SerializeField] internal bool isEnabled = true;
		internal bool awake, live, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				Engine.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}
}
