// Stand-in for the Unity engine. Engine is not Unity's: it holds the host's calls (register a
// scene's builder, run a frame, queue a touch, start afresh) and the engine's own bookkeeping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static bool loading;
		private static List<Touch> queuedTouches = new List<Touch>();
		private static List<string> sceneNames = new List<string>();
		private static List<Action> sceneBuilders = new List<Action>();

		/// <summary>
		/// The builder creates the scene's objects, as the engine would from a scene file; the
		/// registration order gives the build index.
		/// </summary>
		public static void RegisterScene(string name, Action build)
		{
			sceneNames.Add(name);
			sceneBuilders.Add(build);
		}
		public static void QueueTouch(Vector2 position) => queuedTouches.Add(new Touch { phase = TouchPhase.Began, position = position });

		/// <summary>
		/// Start before a component's first Update, then Update, then the due destructions.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.touches = queuedTouches;
			queuedTouches = new List<Touch>();
			foreach (Component component in Running().Where(c => !c.started))
			{
				component.started = true;
				Invoke(component, "Start");
			}
			foreach (Component component in Running().Where(c => c.started))
				Invoke(component, "Update");
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
				if (entry.Value <= Time.time)
				{
					destroyQueue.Remove(entry);
					Remove(entry.Key);
				}
		}
		/// <summary>
		/// Destroys every object, kept ones too, forgets the scene load listeners and the pointer
		/// over UI.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray()) Remove(gameObject);
			destroyQueue.Clear();
			SceneManager.Forget();
			EventSystems.EventSystem.current.pointerOverUI = false;
		}

		internal static void LoadScene(string name)
		{
			int index = sceneNames.IndexOf(name);
			if (index < 0) throw new ArgumentException("no scene named: " + name);
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.transform.parent == null && !gameObject.kept) Remove(gameObject);
			loading = true;
			sceneBuilders[index]();
			loading = false;
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.transform.parent == null) Send(gameObject, "Awake");
			SceneManager.Loaded(new Scene { name = name, buildIndex = index });
		}
		/// <summary>
		/// The object's components and those of its children, depth first, active objects only.
		/// </summary>
		internal static IEnumerable<Component> Tree(GameObject root)
		{
			if (!root.activeInHierarchy) yield break;
			foreach (Component component in root.components.ToArray()) yield return component;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (Component component in Tree(child.gameObject)) yield return component;
		}
		/// <summary>
		/// Awake goes to the components that never had it, other messages to the awake ones.
		/// </summary>
		internal static void Send(GameObject root, string message)
		{
			bool awake = message == "Awake";
			foreach (Component component in Tree(root).ToArray())
				if (component.awoken != awake && component.gameObject.activeInHierarchy)
				{
					component.awoken = true;
					Invoke(component, message);
				}
		}
		internal static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			gameObject.components.ForEach(part => part.destroyed = true);
			foreach (Transform child in gameObject.transform.children.ToArray()) Remove(child.gameObject);
			gameObject.transform.parent?.children.Remove(gameObject.transform);
			objects.Remove(gameObject);
		}

		private static IEnumerable<Component> Running()
		{
			foreach (GameObject gameObject in objects.ToArray())
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components.ToArray())
						if (!(component is Behaviour behaviour) || behaviour.enabled) yield return component;
		}
		// Messages are found on the scripts' own methods, private and protected ones too.
		private static void Invoke(Component component, string message)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}
}
