// Stand-in for the Unity engine, not the engine: the members that src/ calls, and the engine's own
// part that the example drives (Awake, Start, Update, OnDisable, scene loads, SendMessage by name,
// frame time). It draws nothing and plays no sound: an AudioSource prints what it starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		public static implicit operator bool (Object o) => !ReferenceEquals (o, null);

		public static void DontDestroyOnLoad (Object target)
		{
			var component = target as Component;
			(component ? component.gameObject : (GameObject) target).kept = true;
		}

		// The copy gets the original's components, its Transform aside, with their values.
		public static GameObject Instantiate (GameObject original)
		{
			var copy = new GameObject (original.name);
			foreach (var component in original.components.Skip (1)) {
				var clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public static GameObject Find (string name) => all.Find (g => g.activeSelf && g.name == name);

		public void SetActive (bool value)
		{
			if (activeSelf && !value)
				SendMessage ("OnDisable", SendMessageOptions.DontRequireReceiver);
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			component.Message ("Awake");
			return component;
		}

		public T GetComponent<T> () => GetComponents<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (components.ToArray ().Count (c => c.Message (methodName)) == 0 && options == SendMessageOptions.RequireReceiver)
				Debug.LogWarning ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Children are not modelled: the object's own components stand for them.
		public T GetComponentInChildren<T> () => GetComponent<T> ();

		// Calls the method of that name, private ones included, if this component has one.
		internal bool Message (string methodName, params object[] args)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, args);
			return method != null;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;

		// No parents: the local position is the position.
		public Vector3 localPosition { get => position; set => position = value; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 ();

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float) Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString () => string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;

		public void Play ()
		{
			isPlaying = true;
			Debug.Log (gameObject.name + " plays " + clip.name + (loop ? " in a loop" : ""));
		}

		public void PlayOneShot (AudioClip clip) => Debug.Log (gameObject.name + " plays " + clip.name + " once");

		public void Stop ()
		{
			if (isPlaying)
				Debug.Log (gameObject.name + " stops " + clip.name);
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogWarning (object message) => Console.WriteLine ("Warning: " + message);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static string persistentDataPath = Path.GetTempPath ();
	}

	// The engine's own loop, which the example drives in the player's place.
	public static class Engine
	{
		// Start before a behaviour's first Update, then Update on each enabled behaviour of each
		// active object.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			var behaviours = GameObject.all.Where (g => g.activeSelf).SelectMany (g => g.GetComponents<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (var behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Message ("Start");
			}
			foreach (var behaviour in behaviours.Where (b => b.enabled && b.gameObject.activeSelf))
				behaviour.Message ("Update");
		}

		// Drops the objects not kept by DontDestroyOnLoad, builds the new scene's objects, then
		// tells every object the scene's index.
		public static void LoadScene (int index, string name, Action build)
		{
			GameObject.all.RemoveAll (g => !g.kept);
			SceneManagement.SceneManager.active = new SceneManagement.Scene { name = name };
			build ();
			foreach (var component in GameObject.all.ToArray ().SelectMany (g => g.components))
				component.Message ("OnLevelWasLoaded", index);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public class Scene
	{
		public string name = "";
	}

	public static class SceneManager
	{
		internal static Scene active = new Scene ();

		public static Scene GetActiveScene () => active;
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent
		{
			Action listeners;

			public void AddListener (Action call) => listeners += call;
			public void Invoke () => listeners?.Invoke ();
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
