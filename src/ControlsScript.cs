using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlsScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Escape is the Android back key; it returns to the main menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("MainMenu");
        }
    }
    public void pressBack()
    {
        UnityManager.GetActiveUnityManager.LoadSceneMute("MainMenu");
    }
}
