// Stand-in for the Unity engine, not Unity's code: objects, components and the scene hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
	/// <summary>
	/// Imitates Unity's objects, components and transform tree, with each GameObject added to the
	/// engine's object list when it is built.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj, float t = 0) => Engine.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

		/// <summary>
		/// Copies the object with its children and components, and points references inside the copy
		/// at the copy's own parts.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original as GameObject ?? (original as Component).gameObject, copies);
			copy.name += "(Clone)";
			foreach (Object part in copies.Values)
				for (Type type = part.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(part) is Object value && copies.ContainsKey(value))
							field.SetValue(part, copies[value]);
			if (!Engine.loading) Engine.Send(copy, "Awake");
			return (T)copies[original];
		}
		private static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			copy.transform.localPosition = source.transform.localPosition;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
				copies[component] = clone;
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach(new Transform());
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach(new T());
			if (!Engine.loading) Engine.Send(this, "Awake");
			return component;
		}
		private T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			if (!value) Engine.Send(this, "OnDisable");
			activeSelf = value;
			if (value) Engine.Send(this, "Awake");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken, started;

		public Transform transform => gameObject.transform;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Engine.Tree(gameObject).OfType<T>().ToArray();
		public T GetComponentInParent<T>()
		{
			for (Transform node = transform; node != null; node = node.parent)
			{
				T found = node.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Writes straight to the console, where Unity sends the message to its log through
		/// Debug.Log.
		/// </summary>
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// World position here is only the sum of local positions up the parent chain, unlike
			// Unity, which also applies each parent's rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.Find(child => child.gameObject.name == name);
		/// <summary>
		/// A root transform throws here on its null parent, while Unity gives its index among the
		/// scene's root objects.
		/// </summary>
		public int GetSiblingIndex() => parent.children.IndexOf(this);
		public void SetSiblingIndex(int index)
		{
			parent.children.Remove(this);
			parent.children.Insert(index, this);
		}
		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays) position = world;
		}
	}
}
