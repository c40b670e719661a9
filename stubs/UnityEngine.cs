// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts, the
// example and the tests call, and Engine, the host's side of it (the loaded scene and its frames).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public virtual string name { get; set; }

		/// <summary>
		/// The object leaves the scene once t seconds of game time have passed.
		/// </summary>
		public static void Destroy (Object obj, float t) {
			Engine.destroys.Add ((obj, Time.time + t));
		}
	}

	public class GameObject : Object {

		private List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// A new object joins the loaded scene.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public void SetActive (bool value) {
			bool activated = value && !activeSelf;
			activeSelf = value;
			if (activated) {
				SendMessage ("OnEnable", null);
			}
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null);
		}

		/// <summary>
		/// Calls the method of that name, public or not, on each component that has one, as Unity
		/// finds Start, Update and the collision messages by name.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				Engine.Call (c, methodName, value);
			}
		}
	}

	public enum SendMessageOptions {
		DontRequireReceiver
	}

	public class Component : Object {

		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.GetComponent<Transform> (); } }
	}

	public class Transform : Component {
	}

	public class Behaviour : Component {

		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {

		internal bool started;

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Collider : Component {

		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {

		public Collider collider;
	}

	public class Animation : Behaviour {

		/// <summary>
		/// The clip that plays, null until one is played.
		/// </summary>
		public string clip;

		public void Play (string animation) {
			clip = animation;
		}
	}

	public class AudioSource : Behaviour {

		public bool played;

		public void Play () {
			played = true;
		}
	}

	public class Sprite : Object {
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {

		/// <summary>
		/// The upper bound is exclusive.
		/// </summary>
		public static int Range (int min, int max) {
			return System.Random.Shared.Next (min, max);
		}
	}

	public static class Time {

		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public static class AudioListener {

		public static bool pause;
	}

	public enum KeyCode {
		Escape
	}

	public static class Input {

		/// <summary>
		/// The keys that the host released in this frame.
		/// </summary>
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode> ();

		public static bool GetKeyUp (KeyCode key) {
			return keysUp.Contains (key);
		}
	}

	/// <summary>
	/// Saved values as a plain key=value file in the working folder, read back on first use, so
	/// they last between runs like a saved game.
	/// </summary>
	public static class PlayerPrefs {

		public const string file = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		private static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] pair = line.Split ('=');
							values[pair[0].Trim ()] = int.Parse (pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			return Values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, Values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll () {
			Values.Clear ();
		}
	}

	/// <summary>
	/// The host's side: the objects of the loaded scene, the scene that a script asked to load, and
	/// the frame loop.
	/// </summary>
	public static class Engine {

		public static List<GameObject> objects = new List<GameObject> ();
		public static string loadedScene;
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)> ();

		/// <summary>
		/// Starts the scripts not yet started, updates the active and enabled ones, advances game
		/// time, carries out the Destroys that are due and clears the released keys.
		/// </summary>
		public static void Frame () {
			foreach (MonoBehaviour s in Running ().Where (s => !s.started)) {
				s.started = true;
				Call (s, "Start", null);
			}
			foreach (MonoBehaviour s in Running ()) {
				Call (s, "Update", null);
			}
			Time.time += Time.deltaTime * Time.timeScale;
			foreach (var d in destroys.Where (d => d.due <= Time.time).ToArray ()) {
				destroys.Remove (d);
				objects.Remove (d.obj as GameObject);
			}
			Input.keysUp.Clear ();
		}

		private static MonoBehaviour[] Running () {
			return objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<MonoBehaviour> ()).Where (s => s.enabled).ToArray ();
		}

		internal static void Call (Component c, string methodName, object value) {
			MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				m.Invoke (c, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}
}
