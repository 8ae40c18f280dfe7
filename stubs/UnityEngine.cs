// Stand-in for the Unity engine, which can't run here: only the members that the scripts and the
// host call. It draws nothing; the host builds the scenes and sends the scripts their messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		// The loaded scene's objects.
		public static List<GameObject> scene = new List<GameObject>();
		public Transform transform;
		public string tag = "Untagged";
		private List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Unlike Unity, which calls Awake during AddComponent, this calls nothing; the host sends
		/// Awake and Start itself.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (components.Find(c => required.type.IsInstanceOfType(c)) == null)
					AddComponent(required.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo method = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (method != null && (!(c is Behaviour) || ((Behaviour)c).enabled))
					method.Invoke(c, null);
			}
		}

		internal void Collect<T>(List<T> found) where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					found.Add((T)c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// Inactive objects are searched too, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}

		/// <summary>
		/// Only direct children are matched, so a path with slashes is not walked as it is in
		/// Unity.
		/// </summary>
		public Transform Find(string name)
		{
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class RequireComponent : Attribute
	{
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	public enum KeyCode
	{
		None,
		Home,
		Escape
	}

	public class Input
	{
		// The state of this fixed step, set by the host.
		public static int touchCount;
		public static bool mouseButtonDown;
		public static KeyCode keyDown;

		/// <summary>
		/// The button number is ignored.
		/// </summary>
		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtonDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	public class Time
	{
		/// <summary>
		/// This is a fixed value here, while Unity's deltaTime is the measured time of each frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class AsyncOperation
	{
	}

	public class Application
	{
		public static string loadedLevelName;
		// Set by Quit; the host ends when it reads it.
		public static bool quitRequested;

		// Unloads the scene's objects; the host builds the named scene.
		public static void LoadLevel(string name)
		{
			// The scene is emptied at once, unlike Unity, where the load completes in the next
			// frame.
			GameObject.scene.Clear();
			loadedLevelName = name;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}
}
