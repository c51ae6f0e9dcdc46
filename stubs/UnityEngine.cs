// Stand-in for the Unity engine, which cannot run here: only the members that src/, example/ and tests/
// call. It is the player's screen: each change a player would see prints one line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		// The objects of the scene loaded last; SceneManager.LoadScene drops those of the scene before.
		internal static List<Object> all = new List<Object> ();
		public string name;
		public Object () {
			all.Add (this);
		}
		public static Object FindObjectOfType (Type type) {
			// Returns the last-made match, inactive objects included; Unity skips inactive
			// objects.
			return all.LastOrDefault (type.IsInstanceOfType);
		}
		public static T FindObjectOfType<T> () where T : Object {
			return (T) FindObjectOfType (typeof (T));
		}
	}
	public class GameObject : Object {
		List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) {
			activeSelf = value;
			Console.WriteLine (name + (value ? " shown" : " hidden"));
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { name = name, gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		/// <summary>
		/// A component without the method is silently skipped here; Unity's SendMessage logs an
		/// error by default when no receiver is found.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component component in components) {
				component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, null);
			}
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}
	public class MonoBehaviour : Component {
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}
	public class Transform : Component {
		Vector3 current;
		public Vector3 position {
			get { return current; }
			set { current = value; Console.WriteLine (name + " at " + value); }
		}
	}
	public class Texture : Object {
	}
	public class Material : Object {
		Texture texture;
		public Texture mainTexture {
			get { return texture; }
			set { texture = value; Console.WriteLine ("skin: " + value.name); }
		}
	}
	public class Renderer : Component {
		public Material material = new Material ();
	}
	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for this run; Unity saves them on the device.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) {
			ints [key] = value;
			Console.WriteLine (key + " = " + value);
		}
		public static void DeleteAll () {
			ints.Clear ();
		}
	}
	public static class Time {
		static float scale = 1;
		public static float timeScale {
			get { return scale; }
			set { scale = value; Console.WriteLine ("timeScale = " + value); }
		}
	}
	public static class Application {
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		string current;
		public string text {
			get { return current; }
			set { current = value; Console.WriteLine (name + ": " + value); }
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}
	public static class SceneManager {
		static Scene active;
		public static event Action<Scene> sceneLoaded;
		public static void LoadScene (string name) {
			// Loads at once, inside the call; Unity finishes loading in the next frame.
			Object.all.Clear ();
			active = new Scene { name = name };
			Console.WriteLine ("scene " + name);
			sceneLoaded?.Invoke (active);
		}
		public static Scene GetActiveScene () {
			return active;
		}
	}
}
