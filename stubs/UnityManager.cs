// Stand-in for the ad and scene manager: scenes load with no ad, and the forced full-screen ad is a
// log line.
using UnityEngine;
using UnityEngine.SceneManagement;

public class UnityManager {

	private static UnityManager active;

	public static UnityManager GetActiveUnityManager {
		get {
			if (active == null) {
				active = new UnityManager ();
			}
			return active;
		}
	}

	public void LoadSceneMute (string scene) {
		SceneManager.LoadScene (scene);
	}

	public void ForcePub () {
		Debug.Log ("Forced ad shown");
	}
}
