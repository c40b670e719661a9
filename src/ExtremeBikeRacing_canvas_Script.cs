/*
 * Handles the in-race menu buttons. Pause freezes time and audio and shows the pause panel. Every
 * other button sets Time.timeScale back to 1 before acting, because the global time scale would
 * otherwise stay frozen in the reloaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExtremeBikeRacing_canvas_Script : MonoBehaviour {

	public GameObject Emergentes;
	public GameObject GameOver;
	public GameObject Paused;
	public GameObject Success;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void pressTryAgain()
	{
		Time.timeScale = 1f;
        SceneManager.LoadScene("ExtremeBikeRacing");
	}
	public void pressExit()
	{
		Time.timeScale = 1f;
		int sound = PlayerPrefs.GetInt ("sound", 0);
		// A sound setting of 0 means sound is on, so audio resumes. Any other value leaves it
		// paused.
		if(sound == 0){
			AudioListener.pause = false;
		}
		Paused.SetActive (false);
		GameOver.SetActive (false);
        SceneManager.LoadScene("MainMenu");
	}
	public void pressPause()
	{
		AudioListener.pause = true;
		Time.timeScale = 0f;
		Emergentes.SetActive (true);
		Paused.SetActive (true);
	}
	public void pressResume()
	{
		Time.timeScale = 1f;
		int sound = PlayerPrefs.GetInt ("sound", 0);
		if(sound == 0){
			AudioListener.pause = false;
		}
		Emergentes.SetActive (false);
		Paused.SetActive (false);
	}
	public void pressNextLevel()
	{
		Time.timeScale = 1f;
		int level = PlayerPrefs.GetInt ("level", 1);
		// The level is capped at 3, so next level from level 3 replays level 3.
		if (level < 3) {
			level++;
		}
		PlayerPrefs.SetInt ("level", level);
		PlayerPrefs.Save ();
        SceneManager.LoadScene("ExtremeBikeRacing");
    }
	public void pressPlayAgain()
	{
		Time.timeScale = 1f;
		SceneManager.LoadScene("ExtremeBikeRacing");
	}
	public void pressRestart()
	{
		Time.timeScale = 1f;
		int sound = PlayerPrefs.GetInt ("sound", 0);
		if(sound == 0){
			AudioListener.pause = false;
		}
		SceneManager.LoadScene("ExtremeBikeRacing");
	}
}
