using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds a scene in code, as Unity loads one from its file: objects and the game's
	/// components first, the references between them next, and Awake only once all is set.
	/// </summary>
	public class SceneBuilder
	{
		public GameObject Obj(string name, Transform parent = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		public T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
		{
			return Obj(name, parent, active).AddComponent<T>();
		}

		// Sets a serialized field, private ones included, as the scene file would.
		public static void Set(object target, string field, object value)
		{
			FieldInfo f = FindField(target.GetType(), field);
			if (f == null) throw new ArgumentException(target.GetType().Name + " has no field " + field);
			f.SetValue(target, value);
		}

		public static object Get(object target, string field) { return FindField(target.GetType(), field).GetValue(target); }

		static FieldInfo FindField(Type type, string field)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(field, Engine.AnyInstance | BindingFlags.DeclaredOnly);
				if (f != null) return f;
			}
			return null;
		}

		// An array of n children of the given component type under parent, named name0, name1...
		public T[] Many<T>(string name, int n, Transform parent, bool active = true) where T : Component
		{
			return Enumerable.Range(0, n).Select(i => Add<T>(name + i, parent, active)).ToArray();
		}

		public GameObject[] Objs(string name, int n, Transform parent, bool active = true)
		{
			return Enumerable.Range(0, n).Select(i => Obj(name + i, parent, active)).ToArray();
		}

		/// <summary>
		/// Fills every serialized reference of the game's components that is still null with a
		/// blank placeholder of the field's type: a child object named after the field for scene
		/// objects and components, a blank asset for sprites, materials and sounds, an empty
		/// array or list, and "" for strings, as Unity's serializer leaves them.
		/// </summary>
		public void FillPlaceholders(int depth = 2)
		{
			Assembly game = typeof(GameControll).Assembly;
			foreach (GameObject go in Engine.AllObjects().ToArray())
			{
				foreach (Component c in go.GetComponents<Component>())
				{
					if (c.GetType().Assembly == game) Fill(c, depth);
				}
			}
		}

		void Fill(Component owner, int depth)
		{
			for (Type t = owner.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Engine.AnyInstance | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || f.GetValue(owner) != null && !(f.GetValue(owner) is Array)) continue;
					object current = f.GetValue(owner);
					if (current is Array array)
					{
						for (int i = 0; i < array.Length; i++)
						{
							if (array.GetValue(i) == null || array.GetValue(i) is UnityEngine.Object o && o == null)
							{
								object p = Placeholder(array.GetType().GetElementType(), f.Name + i, owner, depth);
								if (p != null) array.SetValue(p, i);
							}
						}
						continue;
					}
					object value = Placeholder(f.FieldType, f.Name, owner, depth);
					if (value != null) f.SetValue(owner, value);
				}
			}
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.GetCustomAttribute<NonSerializedAttribute>() != null) return false;
			return f.IsPublic || f.GetCustomAttribute<SerializeField>() != null;
		}

		object Placeholder(Type type, string name, Component owner, int depth)
		{
			if (type == typeof(string)) return "";
			if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
			if (type == typeof(AnimationCurve)) return new AnimationCurve();
			if (type == typeof(GameObject)) return Obj(name, owner.transform);
			if (type == typeof(Transform)) return Obj(name, owner.transform).transform;
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract || depth <= 0) return null;
				// A placeholder of the game's own classes stays inactive, so it runs nothing by itself.
				bool own = type.Assembly == typeof(GameControll).Assembly;
				Component c = Obj(name, owner.transform, !own).AddComponent(type);
				if (own) Fill(c, depth - 1);
				return c;
			}
			if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
			{
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			return null;
		}
	}
}
