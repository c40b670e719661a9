/*
 * Handles a projectile's trigger contact with riders: each enable picks a random spin direction,
 * and each hit on a living BadGuy rider randomly picks one of three outcomes, marking it dead and,
 * in two, destroying it and counting a stored hit.
 */
using UnityEngine;

public class BalaScript : MonoBehaviour
{
	private void Start()
	{
		this.thisTrans = transform;
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// The upper bound is exclusive, so roll runs -4 to 3; only 1 to 3 give +1 (3 in 8), and
		// zero gives -1.
		int roll = Random.Range(-4, 4);
		if (roll > 0)
		{
			this.rotateDir = 1f;
		}
		else
		{
			this.rotateDir = -1f;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log("Bala --> " + other.name);
		GameObject rider = other.gameObject;
		// Every branch sets isDead and disables the rider's collider, so this check stops one
		// rider from being handled or counted twice.
		if (other.name.StartsWith("BadGuy") && !rider.GetComponent<trafficBike>().isDead)
		{
			// Range(0, 10) yields 0 to 9: 0 to 3 (4 in 10) only play jump, 4 or 5 play attack1,
			// and 6 to 9 play death1.
			int roll = Random.Range(0, 10);
			if (roll <= 3)
			{
				rider.GetComponent<BoxCollider>().enabled = false;
				rider.GetComponent<trafficBike>().isDead = true;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("jump");
			}
			else if (roll == 4 || roll == 5)
			{
				SoundController.Static.PlayBIKECrashSound();
				SoundController.Static.boostAudioControl.enabled = false;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("attack1");
				rider.SendMessage("StopCar", SendMessageOptions.DontRequireReceiver);
				rider.GetComponent<BoxCollider>().enabled = false;
				rider.GetComponent<trafficBike>().isDead = true;
				Destroy(rider, 1.5f);
				// PlayerPrefs keeps the hits total between sessions, and Save writes it out at
				// once.
				int hits = PlayerPrefs.GetInt("hits", 0);
				PlayerPrefs.SetInt("hits", hits + 1);
				PlayerPrefs.Save();
			}
			else
			{
				SoundController.Static.PlayBIKECrashSound();
				SoundController.Static.boostAudioControl.enabled = false;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("death1");
				rider.SendMessage("StopCar", SendMessageOptions.DontRequireReceiver);
				rider.GetComponent<BoxCollider>().enabled = false;
				rider.GetComponent<trafficBike>().isDead = true;
				Destroy(rider, 1.5f);
				int hits = PlayerPrefs.GetInt("hits", 0);
				PlayerPrefs.SetInt("hits", hits + 1);
				PlayerPrefs.Save();
			}
		}
	}

	private Transform thisTrans;

	public float rotateDir;
}
