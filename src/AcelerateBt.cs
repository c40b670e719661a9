/*
 * Shows the turbo state on screen. Each frame, the button sprite and the five flame objects follow
 * the turbo flag, which pressTurboOn and pressTurboOff set. A press therefore shows on the next
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcelerateBt : MonoBehaviour {

	public Sprite Bt_On;
	public Sprite Bt_off;
	public GameObject flame1;
	public GameObject flame2;
	public GameObject flame3;
	public GameObject flame4;
	public GameObject flame5;
	public Image UImagen;
	public bool turbo;

	void Start () {
		
	}
	
	void Update () {
		if (turbo) {
			UImagen.sprite = Bt_On;
			flame1.SetActive (true);
			flame2.SetActive (true);
			flame3.SetActive (true);
			flame4.SetActive (true);
			flame5.SetActive (true);
		} else {
			UImagen.sprite = Bt_off;
			flame1.SetActive (false);
			flame2.SetActive (false);
			flame3.SetActive (false);
			flame4.SetActive (false);
			flame5.SetActive (false);
		}
	}
	public void pressTurboOn()
	{
		turbo = true;
	}
	public void pressTurboOff()
	{
		turbo = false;
	}
}
