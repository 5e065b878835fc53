// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): not the engine, just enough of it for the game's scripts to run on .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity compares a destroyed object equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float delay) { if (!ReferenceEquals(obj, null)) Engine.Destroy(obj, delay); }
		/// <summary>
		/// A child object marks its root to be kept here. Unity applies this only to root objects
		/// and warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Instantiate(original, position, rotation, null);
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			T copy = (T)Engine.Clone(original, parent);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Components.Where(c => c is T && c.gameObject.activeInHierarchy).Cast<T>().ToArray();
		}

		/// <summary>
		/// This returns just the name. Unity adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf_ = true;
		internal bool keepOnLoad;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.Roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelf_; } }
		[Obsolete("Unity's old name for activeSelf")] public bool active { get { return activeSelf_; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf_ == value) return;
			bool before = activeInHierarchy;
			activeSelf_ = value;
			if (before != activeInHierarchy) Engine.ActiveChanged(this, !before);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			Engine.Register(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, found);
		}
		/// <summary>
		/// Inactive objects are searched too here. Unity's default skips them.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public void SendMessage(string methodName) { foreach (Component c in components.ToArray()) Engine.Call(c, methodName); }

		// A name finds any active object of that name; "a/b" a path from any object, "/a/b" from a root.
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			IEnumerable<GameObject> starts = path.StartsWith("/") ? Engine.Roots.ToArray() : Engine.AllObjects();
			foreach (GameObject start in starts)
			{
				Transform t = start.transform;
				if (start.name != parts[0] || !start.activeInHierarchy) continue;
				for (int i = 1; i < parts.Length && t != null; i++) t = t.children.Find(c => c.name == parts[i] && c.gameObject.activeSelf);
				if (t != null) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array here. Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.AllObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }

		// What `show` prints of this component's state; null when it has nothing to show.
		public virtual string Describe() { return null; }
	}

	public class Behaviour : Component
	{
		internal bool enabled_ = true;
		public bool enabled
		{
			get { return enabled_; }
			set
			{
				if (enabled_ == value) return;
				enabled_ = value;
				if (gameObject.activeInHierarchy) Engine.EnabledChanged(this, value);
			}
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator root;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal Coroutine waitingOn;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { coroutines.Where(c => c.root == routine).ToList().ForEach(Engine.Stop); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) Engine.Stop(routine); }
		public void StopAllCoroutines() { coroutines.ToList().ForEach(Engine.Stop); }

		public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }

		public static void print(object message) { Debug.Log(message); }
	}
}
