// Stand-in for the Unity engine, not Unity's code: camera, 2D hits, assets, resources, input, UI,
// events, scenes and walking agents, each doing only what the scripts ask of it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// A plain orthographic camera looking along +z: one screen unit is one world unit.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.CompareTag("MainCamera"));
		public Ray ScreenPointToRay(Vector2 position) => new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract bool OverlapPoint(Vector2 point);
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 center = transform.position;
			return Math.Abs(point.x - center.x) <= size.x / 2 && Math.Abs(point.y - center.y) <= size.y / 2;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public static class Physics2D
	{
		/// <summary>
		/// The nearest enabled collider that contains the point where the ray crosses its z.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray)
		{
			RaycastHit2D hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D collider in Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled))
			{
				float distance = (collider.transform.position.z - ray.origin.z) / ray.direction.z;
				Vector3 point = ray.GetPoint(distance);
				if (distance >= 0 && distance < nearest && collider.OverlapPoint(new Vector2(point.x, point.y)))
				{
					nearest = distance;
					hit.collider = collider;
				}
			}
			return hit;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public bool flipX;
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// Reads the folder Resources beside the program: text assets, and a sprite per image file.
	/// </summary>
	public static class Resources
	{
		private static string root => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : TextAsset => (T)new TextAsset { name = path, text = File.ReadAllText(Directory.GetFiles(root, path + ".*")[0]) };
		public static T[] LoadAll<T>(string path) where T : Sprite => Directory.GetFiles(Path.Combine(root, path)).Select(file => (T)new Sprite { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
	}

	public static class JsonUtility
	{
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();

		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();
		// Not Unity's: the host says whether the pointer is over UI.
		public bool pointerOverUI;

		public bool IsPointerOverGameObject(int pointerId) => pointerOverUI;
	}

	public class PointerEventData
	{
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		/// <summary>
		/// Destroys the old scene's objects but those kept by DontDestroyOnLoad, creates the new
		/// ones, calls Awake on the active ones, then raises sceneLoaded.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
		internal static void Loaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
		internal static void Forget() => sceneLoaded = null;
	}
}

namespace UnityEngine.AI
{
	/// <summary>
	/// Walks its transform straight to the destination at its speed each frame; there is no mesh.
	/// </summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public bool isStopped;
		private Vector3? destination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}
		private void Update()
		{
			if (isStopped || destination == null) return;
			Vector3 offset = destination.Value - transform.position;
			float step = speed * Time.deltaTime;
			transform.position = offset.magnitude <= step ? destination.Value : transform.position + offset * (step / offset.magnitude);
		}
	}

	public class NavMeshObstacle : Behaviour
	{
	}
}

namespace UnityEngine.Assertions
{
	public static class Assert
	{
	}
}
