// Stand-in for the engine's player loop: the life cycle (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy, found by reflection as Unity does), coroutines, Invoke,
// deferred Destroy, Instantiate's copy, and one frame loop at a fixed step that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static readonly List<GameObject> Roots = new List<GameObject>();
		internal static readonly List<Component> Components = new List<Component>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Action> frameHooks = new List<Action>();
		static bool loading;

		// Runs once a frame after the scripts' Update (tweens and paths advance here).
		public static void OnFrame(Action hook) { frameHooks.Add(hook); }

		public static IEnumerable<GameObject> AllObjects()
		{
			return Roots.ToArray().SelectMany(r => Walk(r.transform)).Select(t => t.gameObject);
		}
		static IEnumerable<Transform> Walk(Transform t)
		{
			yield return t;
			foreach (Transform c in t.children.ToArray()) foreach (Transform d in Walk(c)) yield return d;
		}

		// While a scene is being built, Awake waits until its references are set (EndLoad).
		public static void BeginLoad() { loading = true; }
		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject go in AllObjects().ToArray()) if (go.activeInHierarchy) Wake(go);
		}

		// Removes every object but those kept by DontDestroyOnLoad, as a scene change does.
		public static void UnloadScene()
		{
			foreach (GameObject root in Roots.ToArray()) if (!root.keepOnLoad) DestroyNow(root);
		}

		// Clears everything, the kept objects and the frame hooks included (a fresh start).
		public static void Reset()
		{
			foreach (GameObject root in Roots.ToArray()) DestroyNow(root);
			Roots.Clear(); Components.Clear(); awoken.Clear(); started.Clear(); toDestroy.Clear();
			Time.Reset();
			foreach (Action reset in resetHooks) reset();
		}
		static readonly List<Action> resetHooks = new List<Action>();
		public static void OnReset(Action hook) { resetHooks.Add(hook); }

		internal static void Register(Component c)
		{
			Components.Add(c);
			if (!loading && c.gameObject.activeInHierarchy) Awaken(c);
		}

		static void Awaken(Component c)
		{
			if (c.destroyed || !awoken.Add(c)) return;
			if (!(c is MonoBehaviour)) return;
			Call(c, "Awake");
			if (!c.destroyed && ((Behaviour)c).enabled_ && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!awoken.Contains(c)) Awaken(c);
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (loading) return;
			foreach (Transform t in Walk(go.transform).ToArray())
			{
				if (t.gameObject != go && !t.gameObject.activeSelf_) continue;
				foreach (Component c in t.gameObject.components.ToArray())
				{
					if (!(c is MonoBehaviour mb)) continue;
					if (!awoken.Contains(c)) { if (nowActive) Awaken(c); continue; }
					if (!mb.enabled_) continue;
					if (nowActive) Call(c, "OnEnable");
					else { mb.coroutines.ToList().ForEach(Stop); Call(c, "OnDisable"); }
				}
			}
		}

		internal static void EnabledChanged(Behaviour b, bool nowEnabled)
		{
			// There is no activeInHierarchy check, so toggling enabled on an inactive object calls
			// OnEnable or OnDisable here, which Unity does not.
			if (loading || !awoken.Contains(b)) return;
			Call(b, nowEnabled ? "OnEnable" : "OnDisable");
		}

		// Calls a message method (Awake, Start, a SendMessage name...) that takes no argument, private
		// ones included; one that returns an IEnumerator runs as a coroutine, as Unity does.
		public static void Call(object target, string method)
		{
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, AnyInstance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try
				{
					object result = m.Invoke(target, null);
					if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
				}
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
				return;
			}
		}

		// One frame: Start for what is new, Update, coroutines and Invoke, the hooks, LateUpdate,
		// then the Destroy calls of the frame.
		public static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
			{
				if (Running(mb) && started.Add(mb)) Call(mb, "Start");
			}
			foreach (MonoBehaviour mb in Live()) if (Running(mb) && started.Contains(mb)) Call(mb, "Update");
			foreach (MonoBehaviour mb in Live())
			{
				foreach (Coroutine co in mb.coroutines.ToArray()) Step(co);
				if (!Running(mb)) continue;
				foreach (var inv in mb.invokes.Where(i => i.Value <= Time.time + 1e-5f).ToList())
				{
					mb.invokes.Remove(inv);
					Call(mb, inv.Key);
				}
			}
			foreach (Action hook in frameHooks.ToArray()) hook();
			foreach (MonoBehaviour mb in Live()) if (Running(mb) && started.Contains(mb)) Call(mb, "LateUpdate");
			Input.EndFrame();
			EndOfFrame();
		}

		// The end of a frame: the Destroy calls that are due, then a scene asked for by LoadScene.
		public static void EndOfFrame()
		{
			foreach (var d in toDestroy.Where(d => d.Value <= Time.time + 1e-5f).ToList())
			{
				toDestroy.Remove(d);
				DestroyNow(d.Key);
			}
			SceneManagement.SceneManager.LoadPending();
		}

		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time + 1e-4f < end) Frame();
		}

		static List<MonoBehaviour> Live() { return Components.OfType<MonoBehaviour>().Where(c => !c.destroyed).ToList(); }
		static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.enabled_ && mb.gameObject.activeInHierarchy; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, root = routine };
			co.stack.Push(routine);
			owner.coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void Stop(Coroutine co)
		{
			co.done = true;
			co.owner.coroutines.Remove(co);
		}

		static void Step(Coroutine co)
		{
			if (co.done) return;
			if (co.waitingOn != null && !co.waitingOn.done) return;
			co.waitingOn = null;
			if (Time.time + 1e-5f < co.resumeAt) return;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(co); return; }
				if (co.done) return;
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				// Any other yield, WaitForEndOfFrame included, resumes on the next frame's pass.
				// Unity resumes WaitForEndOfFrame at the end of the same frame.
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				else if (y is Coroutine other) co.waitingOn = other;
				return;
			}
			Stop(co);
		}

		internal static void Destroy(Object obj, float delay)
		{
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		public static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Roots.Remove(go);
				go.destroyed = true;
			}
			else if (obj is Component c) { DestroyComponent(c, c.gameObject.activeInHierarchy); c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c, bool active)
		{
			if (c is MonoBehaviour mb && awoken.Contains(c))
			{
				mb.coroutines.ToList().ForEach(Stop);
				if (active && mb.enabled_) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
			Components.Remove(c);
			awoken.Remove(c);
			started.Remove(c);
		}

		// Instantiate: copies the object with its children and components; references inside the
		// copy that point into the original point at the copy's own parts.
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CopyTree(source, parent, map);
			foreach (var pair in map.ToList())
			{
				if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			loading = wasLoading;
			if (!loading && copy.activeInHierarchy) foreach (Transform t in Walk(copy.transform).ToArray()) if (t.gameObject.activeInHierarchy) Wake(t.gameObject);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// Unity adds "(Clone)" to the root copy even when a parent is given. Here only a copy
			// made without a parent gets it.
			GameObject copy = new GameObject(source.name + (parent == null && map.Count == 0 ? "(Clone)" : ""));
			copy.tag = source.tag;
			copy.activeSelf_ = source.activeSelf_;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.Attach(copy);
				copy.components.Add(n);
				Components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyInstance | BindingFlags.DeclaredOnly))
				{
					// Every instance field is copied, private and unserialized ones too, unlike
					// Unity, which copies only serialized fields. Readonly fields keep the copy's
					// own initial values.
					if (f.IsInitOnly || f.DeclaringType == typeof(Component)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
