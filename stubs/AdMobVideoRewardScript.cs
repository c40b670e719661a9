// Stand-in for the rewarded-video ad script. It loads one video when it starts; showing it tells
// the listener of the reward and the close, and uses it up, so no video is loaded after it.
using UnityEngine;

public class AdMobVideoRewardScript : MonoBehaviour {

	public interface IAdMobVideoRewardListener {
		void OnAdReceiveReward ();
		void OnAdCloseReward ();
	}

	public IAdMobVideoRewardListener Listener;

	private bool videoLoaded;

	void Start () {
		videoLoaded = true;
	}

	public bool isVideoLoaded () {
		return videoLoaded;
	}

	public void ShowAd () {
		Debug.Log ("Rewarded video shown");
		videoLoaded = false;
		Listener.OnAdReceiveReward ();
		Listener.OnAdCloseReward ();
	}
}
