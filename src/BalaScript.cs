using System;
using UnityEngine;

public class BalaScript : MonoBehaviour
{
	private void Start()
	{
		this.thisTrans = base.transform;
	}

	private void Update()
	{
	}

	private void OnEnable()
	{
		// The upper bound is exclusive, so num runs -4 to 3; only 1 to 3 give +1 (3 in 8), and
		// zero gives -1.
		int num = UnityEngine.Random.Range(-4, 4);
		if (num > 0)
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
		UnityEngine.Debug.Log("Bala --> " + other.name);
		GameObject gameObject = other.gameObject;
		if (other.name.StartsWith("BadGuy") && !gameObject.gameObject.GetComponent<trafficBike>().isDead)
		{
			// 0-3 jump (40%), 4-5 attack (20%), 6-9 death (40%).
			int num = UnityEngine.Random.Range(0, 10);
			if (num <= 3)
			{
				// Marks the rider dead without destroying it or counting a hit.
				gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<trafficBike>().isDead = true;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("jump");
			}
			else if (num == 4 || num == 5)
			{
				SoundController.Static.PlayBIKECrashSound();
				SoundController.Static.boostAudioControl.enabled = false;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("attack1");
				gameObject.SendMessage("StopCar", SendMessageOptions.DontRequireReceiver);
				gameObject.GetComponent<BoxCollider>().enabled = false;
				// isDead and the disabled collider stop the delayed-destroy rider from being hit
				// and counted twice.
				gameObject.GetComponent<trafficBike>().isDead = true;
				UnityEngine.Object.Destroy(gameObject, 1.5f);
				int @int = PlayerPrefs.GetInt("hits", 0);
				PlayerPrefs.SetInt("hits", @int + 1);
				PlayerPrefs.Save();
			}
			else
			{
				SoundController.Static.PlayBIKECrashSound();
				SoundController.Static.boostAudioControl.enabled = false;
				GameObject.Find("spider_myOldOne").GetComponent<Animation>().Play("death1");
				gameObject.SendMessage("StopCar", SendMessageOptions.DontRequireReceiver);
				gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<trafficBike>().isDead = true;
				UnityEngine.Object.Destroy(gameObject, 1.5f);
				int @int = PlayerPrefs.GetInt("hits", 0);
				PlayerPrefs.SetInt("hits", @int + 1);
				PlayerPrefs.Save();
			}
		}
	}

	private Transform thisTrans;

	public float rotateDir;
}
