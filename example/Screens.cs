using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one screen: builds its objects as its scene would, wires the scripts'
/// public fields, runs frames and taps buttons by name.
/// </summary>
public static class Screens {

	/// <summary>
	/// Each screen's objects, by the names the code finds them by, and their components.
	/// </summary>
	public static readonly Dictionary<string, (string name, Type[] components)[]> screens = new Dictionary<string, (string, Type[])[]> {
		["BikeSelection"] = new[] {
			("BikeSelection", new[] { typeof (BikeSelectionScript) }),
			("AdMobVideoReward", new[] { typeof (AdMobVideoRewardScript) })
		},
		["MotoSelect"] = new[] { ("MotoSelect", new[] { typeof (MotoSelectController) }) },
		["Controls"] = new[] { ("Controls", new[] { typeof (ControlsScript) }) },
		["ExtremeBikeRacing"] = new[] {
			("Canvas", new[] { typeof (ExtremeBikeRacing_canvas_Script) }),
			("AcelerateBt", new[] { typeof (AcelerateBt) }),
			("SoundController", new[] { typeof (SoundController) }),
			("spider_myOldOne", new[] { typeof (Animation) }),
			("PlayerBike", new[] { typeof (BoxCollider) }),
			("BadGuy1", new[] { typeof (BoxCollider), typeof (trafficBike), typeof (BadGuyScript) }),
			("BadGuy2", new[] { typeof (BoxCollider), typeof (trafficBike), typeof (BadGuyScript) }),
			("BadGuy3", new[] { typeof (BoxCollider), typeof (trafficBike), typeof (BadGuyScript) }),
			("Bala", new[] { typeof (BalaScript) })
		}
	};

	/// <summary>
	/// Replaces the scene with the screen's objects and runs the first frame (Start).
	/// </summary>
	public static bool Build (string screen) {
		if (!screens.ContainsKey (screen)) {
			return false;
		}
		Engine.objects.Clear ();
		Engine.loadedScene = null;
		foreach (var (name, components) in screens[screen]) {
			GameObject o = new GameObject (name);
			foreach (Type type in components) {
				Wire (o.AddComponent (type));
			}
		}
		Engine.Frame ();
		return true;
	}

	/// <summary>
	/// Each public field of the script gets an object of its type named after it; sprites are blank
	/// and GameObjects (dialogs, panels, flames) start inactive.
	/// </summary>
	private static void Wire (Component script) {
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (f.FieldType == typeof (Sprite)) {
				f.SetValue (script, new Sprite { name = f.Name });
			} else if (f.FieldType == typeof (GameObject)) {
				GameObject o = new GameObject (f.Name);
				o.SetActive (false);
				f.SetValue (script, o);
			} else if (typeof (Component).IsAssignableFrom (f.FieldType)) {
				f.SetValue (script, new GameObject (f.Name).AddComponent (f.FieldType));
			}
		}
	}

	/// <summary>
	/// Carries out one action, then runs one frame. False when the action names nothing on the
	/// screen.
	/// </summary>
	public static bool Act (string action) {
		string[] parts = action.Split (':');
		bool done = true;
		if (action == "Escape") {
			Input.keysUp.Add (KeyCode.Escape);
		} else if (action == "offline") {
			AndroidNativeFunctions.offline = true;
		} else if (parts[0] == "wait" && parts.Length == 2) {
			float seconds = float.Parse (parts[1], CultureInfo.InvariantCulture);
			for (float t = 0; t < seconds; t += Time.deltaTime) {
				Engine.Frame ();
			}
		} else if ((parts[0] == "trigger" || parts[0] == "collide") && parts.Length == 3) {
			GameObject a = GameObject.Find (parts[1]);
			Collider c = GameObject.Find (parts[2])?.GetComponent<Collider> ();
			done = a != null && c != null;
			if (done && parts[0] == "trigger") {
				a.SendMessage ("OnTriggerEnter", c);
			} else if (done) {
				a.SendMessage ("OnCollisionEnter", new Collision { collider = c });
			}
		} else {
			// A tap on the button wired to that public method of a script on the screen.
			MonoBehaviour script = Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).FirstOrDefault (s => Tap (s, action) != null);
			done = script != null;
			Tap (script, action)?.Invoke (script, null);
		}
		Engine.Frame ();
		return done;
	}

	private static MethodInfo Tap (MonoBehaviour script, string method) {
		MethodInfo m = script?.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		return m != null && m.GetParameters ().Length == 0 ? m : null;
	}

	/// <summary>
	/// The screen in a few lines: the objects that are on and what they show, those that are off,
	/// the time scale, the audio and the saved PlayerPrefs.
	/// </summary>
	public static string Show () {
		IEnumerable<string> on = Engine.objects.Where (o => o.activeSelf).Select (o => o.name + string.Concat (o.GetComponents<Component> ().Select (Show)));
		IEnumerable<string> off = Engine.objects.Where (o => !o.activeSelf).Select (o => o.name);
		string saved = File.Exists (PlayerPrefs.file) ? string.Join (" ", File.ReadAllLines (PlayerPrefs.file)) : "nothing";
		return "  on: " + string.Join (" | ", on) + "\n  off: " + string.Join (" ", off)
			+ "\n  time scale " + Time.timeScale + ", audio " + (AudioListener.pause ? "paused" : "playing")
			+ "\n  saved: " + saved;
	}

	private static string Show (Component c) {
		if (c is Behaviour b && !b.enabled || c is Collider col && !col.enabled) {
			return " " + c.GetType ().Name + " off";
		}
		switch (c) {
			case Image i: return " sprite " + i.sprite?.name;
			case Text t: return " text " + t.text;
			case Animation a when a.clip != null: return " playing " + a.clip;
			case AudioSource s when s.played: return " played";
			case trafficBike bike when bike.isDead: return " dead";
		}
		return "";
	}
}
