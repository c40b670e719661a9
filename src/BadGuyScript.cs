/*
 * When something whose collider name contains PlayerBike hits this object, it plays the bike crash
 * sound and starts a death animation on the spider_myOldOne object.
 */
using UnityEngine;

public class BadGuyScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
	void OnTriggerEnter(Collider c)
	{
	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.name.Contains ("PlayerBike")) {
			SoundController.Static.PlayBIKECrashSound ();
			Debug.Log ("HOLAAAAAAAAAAAAAAAAAAAAAAA");
			// The int overload excludes 10, so values 0 to 3 (four of ten, 40%) play death1 and 4
			// to 9 play death2.
			int death = Random.Range (0, 10);
			if (death <= 3) {
				GameObject.Find ("spider_myOldOne").GetComponent<Animation> ().enabled = true;
				GameObject.Find ("spider_myOldOne").GetComponent<Animation> ().Play ("death1");
			} else {
				GameObject.Find ("spider_myOldOne").GetComponent<Animation> ().enabled = true;
				GameObject.Find ("spider_myOldOne").GetComponent<Animation> ().Play ("death2");
			}
		}
	}
}
