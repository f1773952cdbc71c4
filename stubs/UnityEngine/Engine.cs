// Stand-in for the Unity engine's player loop: the life cycle of scripts, frames, coroutines,
// 2D triggers, destruction at the end of the frame, Instantiate and level loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Collider2D> colliders = new List<Collider2D>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<long, (Collider2D, Collider2D)> touching = new Dictionary<long, (Collider2D, Collider2D)>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static Dictionary<(Type, string), (MethodInfo, bool)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();
		static Dictionary<Type, FieldInfo[]> fields = new Dictionary<Type, FieldInfo[]>();
		static bool building;
		static string pendingLevel;
		internal static bool quit;

		internal static void Reset()
		{
			objects.Clear(); behaviours.Clear(); colliders.Clear(); coroutines.Clear(); doomed.Clear(); touching.Clear();
			pendingLevel = null; quit = false; building = false;
			Time.Reset(); Input.Reset();
		}

		internal static void AddLevel(string name, Action build) { levels[name] = build; }
		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>Builds the named layout first, then wakes every active object in creation order.</summary>
		internal static void Load(string name)
		{
			if (!levels.TryGetValue(name, out Action build)) { Debug.Log("LoadLevel: no level named " + name); return; }
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) Kill(g);
			Compact();
			Application.loadedLevelName = name;
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject g in objects.GetRange(first, objects.Count - first))
				if (!g.destroyed) Sync(g);
		}

		/// <summary>Brings every script of the object to the state its active and enabled flags ask for.</summary>
		internal static void Sync(GameObject g)
		{
			if (building || g.destroyed) return;
			foreach (Component c in g.components.ToArray())
			{
				if (!(c is Behaviour b) || b.destroyed) continue;
				bool active = g.activeInHierarchy;
				if (active && !b.awake)
				{
					b.awake = true;
					Call(b, "Awake");
				}
				bool on = g.activeInHierarchy && b.isEnabled && !b.destroyed;
				if (on && !b.live)
				{
					b.live = true;
					Call(b, "OnEnable");
				}
				else if (!on && b.live)
				{
					b.live = false;
					Call(b, "OnDisable");
				}
				if (!g.activeInHierarchy) coroutines.RemoveAll(r => r.owner == b);
			}
		}

		internal static void SyncTree(GameObject g)
		{
			Sync(g);
			foreach (Transform child in g.transform.children.ToArray())
				SyncTree(child.gameObject);
		}

		/// <summary>The method of that name on the script's class or its bases, and whether it takes an argument.</summary>
		internal static (MethodInfo, bool) Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out (MethodInfo, bool) found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
			return methods[(type, name)] = (m, m != null && m.GetParameters().Length == 1);
		}

		/// <summary>Calls a script's method by name, as Unity does; an exception is logged and play goes on.</summary>
		internal static bool Call(Behaviour b, string name, object arg = null)
		{
			(MethodInfo m, bool takesArg) = Method(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, takesArg ? new[] { arg } : null);
				if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { LogException(b, name, e.InnerException); }
			catch (ArgumentException e) { LogException(b, name, e); }
			return true;
		}

		static void LogException(Behaviour b, string name, Exception e)
		{
			Debug.Log("Exception in " + b.GetType().Name + "." + name + " on " + b.name + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (Step(c)) coroutines.Add(c);
			return c;
		}

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				LogException(c.owner, "coroutine", e);
				return false;
			}
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			c.until = c.wait is WaitForSeconds w ? Time.timeAsDouble + w.seconds : 0;
			return true;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds) return Time.timeAsDouble >= c.until - 1e-9;
			if (c.wait is WWW www) return www.Finish();
			return Time.frameCount > c.frame;
		}

		/// <summary>
		/// One frame: Start, Update, then the tap of the UI (after the scripts have seen the mouse go
		/// up), coroutines, triggers, destruction and a level load that was asked for.
		/// </summary>
		internal static void Frame(Action input)
		{
			Time.Advance();
			foreach (Behaviour b in behaviours.ToArray())
				if (b is MonoBehaviour && b.live && !b.started && !b.destroyed)
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in behaviours.ToArray())
				if (b is MonoBehaviour && b.live && b.started && !b.destroyed) Call(b, "Update");
			input?.Invoke();
			foreach (Coroutine c in coroutines.ToArray())
				if (coroutines.Contains(c) && !c.owner.destroyed && Ready(c) && !Step(c)) coroutines.Remove(c);
			Triggers();
			foreach (Object o in doomed.ToArray())
				if (!o.destroyed) Kill(o);
			doomed.Clear();
			Compact();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		internal static void Destroy(Object o) { doomed.Add(o); }

		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
				foreach (Component c in g.components.ToArray()) Kill(c);
				if (g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				// Destroyed scripts get OnDisable here but never OnDestroy, unlike Unity, which
				// calls OnDestroy on each destroyed script that has been awake.
				if (c is Behaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
			else o.destroyed = true;
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			colliders.RemoveAll(c => c.destroyed);
		}

		/// <summary>
		/// Tests every pair of enabled colliders on active objects as world boxes, sweeping along x,
		/// and sends enter, stay and exit to the scripts of both objects.
		/// </summary>
		static void Triggers()
		{
			// Any two overlapping enabled colliders on different active objects make a pair here,
			// tested as axis-aligned world boxes whatever their shape; Unity also needs at least
			// one of the two marked as a trigger and a Rigidbody2D on one side, and tests the real
			// shapes.
			List<(Collider2D col, Rect box)> live = new List<(Collider2D, Rect)>();
			foreach (Collider2D c in colliders)
				if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.WorldBox(out Rect box)) live.Add((c, box));
			live.Sort((a, b) => a.box.x.CompareTo(b.box.x));
			Dictionary<long, (Collider2D, Collider2D)> now = new Dictionary<long, (Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D, string)> events = new List<(Collider2D, Collider2D, string)>();
			for (int i = 0; i < live.Count; i++)
			{
				Rect a = live[i].box;
				for (int j = i + 1; j < live.Count && live[j].box.x < a.x + a.width; j++)
				{
					Rect b = live[j].box;
					if (b.y >= a.y + a.height || a.y >= b.y + b.height) continue;
					Collider2D p = live[i].col, q = live[j].col;
					if (p.gameObject == q.gameObject) continue;
					long key = p.id < q.id ? ((long)p.id << 32) | (uint)q.id : ((long)q.id << 32) | (uint)p.id;
					now[key] = (p, q);
					events.Add((p, q, touching.ContainsKey(key) ? "OnTriggerStay2D" : "OnTriggerEnter2D"));
				}
			}
			foreach (KeyValuePair<long, (Collider2D p, Collider2D q)> pair in touching)
				if (!now.ContainsKey(pair.Key))
				{
					(Collider2D p, Collider2D q) = pair.Value;
					if (p != null && q != null && p.enabled && q.enabled && p.gameObject.activeInHierarchy && q.gameObject.activeInHierarchy)
						events.Add((p, q, "OnTriggerExit2D"));
				}
			touching = now;
			foreach ((Collider2D p, Collider2D q, string message) in events)
			{
				Send(p.gameObject, message, q);
				Send(q.gameObject, message, p);
			}
		}

		static void Send(GameObject g, string message, Collider2D other)
		{
			if (g.destroyed) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.destroyed) Call(m, message, other);
		}

		/// <summary>
		/// Copies a hierarchy with every component and its serialized fields; references into the
		/// copied hierarchy point at the copies, others stay. The copy wakes at once when active.
		/// </summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try
			{
				copy = CloneTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
				copy.name = source.name + "(Clone)";
				copy.transform.position = position;
				copy.transform.rotation = rotation;
			}
			finally { building = wasBuilding; }
			SyncTree(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.GetComponent(c.GetType()) ?? copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			// Field values are carried over as they are: a value that is neither an engine object
			// nor an array of them, such as a list or a plain class, stays the same instance in
			// both copies, and public fields marked NonSerialized are copied too, whereas Unity's
			// Instantiate gives the clone its own copy of serialized data and skips NonSerialized
			// fields.
			foreach (FieldInfo f in Serialized(from.GetType()))
			{
				object value = f.GetValue(from);
				if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
				else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
				{
					Array copied = (Array)array.Clone();
					for (int i = 0; i < copied.Length; i++)
						if (copied.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copied.SetValue(m, i);
					value = copied;
				}
				f.SetValue(to, value);
			}
		}

		static FieldInfo[] Serialized(Type type)
		{
			if (fields.TryGetValue(type, out FieldInfo[] found)) return found;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
						list.Add(f);
			return fields[type] = list.ToArray();
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal double until;
	}
}
