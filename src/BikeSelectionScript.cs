/*
 * Runs the bike selection screen. The arrows cycle through four bikes and show a lock overlay
 * based on unlock flags kept in PlayerPrefs. Go either saves the chosen index under moto and loads
 * level selection, or opens a purchase dialog. Buying a bike deducts its price from the stored
 * money and sets that bike's flag. A rewarded video, reached through the ad listener this class
 * registers, adds 100 coins. All handlers share the cached money, the current index and the unlock
 * state, which must stay in step with PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BikeSelectionScript : MonoBehaviour, AdMobVideoRewardScript.IAdMobVideoRewardListener
{

	public Image moto;
	public Image motoLock;
	public Image go_btn;
	public Text TextMoney;
	public Sprite moto_1;
	public Sprite moto_2;
	public Sprite moto_3;
	public Sprite moto_4;
	public Sprite moto_lock2;
	public Sprite moto_lock3;
	public Sprite moto_lock4;
	public Sprite go;
	public Sprite unlock;
	public GameObject Emergente;
	public GameObject UnlockDialog;
	public GameObject MessageNoMoney;
    public GameObject yesVideo;
    
	/// <summary>
	/// Unlock flags read from PlayerPrefs: 0 means the bike is still locked, and
	/// pressYesUnlockDialog writes 1 after a purchase.
	/// </summary>
	private int moto_2_lock; 
	private int moto_3_lock;
	private int moto_4_lock;
	/// <summary>
	/// Index of the bike on screen, from 1 to 4. Bike 1 has no lock flag and is always selectable.
	/// </summary>
	private int cont_motos;
	private int money;
	private int precio_moto;
	private bool isMotoUnlock;
    /// <summary>
    /// Set when the ad reports a reward. doReward pays out only while this is true, then clears it.
    /// </summary>
    private bool onReward;

    public void OnAdReceiveReward()
    {
        this.onReward = true;
    }

    /// <summary>
    /// Closing the ad always runs doReward, which pays only if OnAdReceiveReward fired first.
    /// Closing early gives nothing but still hides the dialog.
    /// </summary>
    public void OnAdCloseReward()
    {
        print("llamo al doreward con el video");
        Debug.Log("llamo al doreward con el video");
        doReward();
    }

    void Start () {
		moto_2_lock = PlayerPrefs.GetInt ("moto_2_lock", 0);
		moto_3_lock = PlayerPrefs.GetInt ("moto_3_lock", 0);
		moto_4_lock = PlayerPrefs.GetInt ("moto_4_lock", 0);
		money = PlayerPrefs.GetInt ("money", 0);
        cont_motos = 1;
        isMotoUnlock = true;
        moto.sprite = moto_1;
        motoLock.enabled = false;
		TextMoney.text = "" + money;
		go_btn.sprite = go;
        // Registers this screen as the ad listener only if none is set, so an existing listener is
        // kept.
        if (GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().Listener == null)
        {
                GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().Listener = this;
        }
    }
    void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            UnityManager.GetActiveUnityManager.LoadSceneMute("MainMenu");
        }
    }
    public void pressBack()
    {
        UnityManager.GetActiveUnityManager.LoadSceneMute("MainMenu");
    }
    public void pressGo()
	{	
		// isMotoUnlock describes the bike on screen. A locked bike opens the purchase dialog
		// instead of starting.
		if (isMotoUnlock) {
			PlayerPrefs.SetInt ("moto", cont_motos);
			PlayerPrefs.Save ();
			SceneManager.LoadScene ("LevelSelection");
		} else {
			motoLocker ();
		}
	}
	public void pressFlechaIzq()
	{
		cont_motos --;
		// Lock flags are read again on every arrow press, so a bike bought earlier shows as
		// unlocked.
		moto_2_lock = PlayerPrefs.GetInt ("moto_2_lock", 0);
		moto_3_lock = PlayerPrefs.GetInt ("moto_3_lock", 0);
		moto_4_lock = PlayerPrefs.GetInt ("moto_4_lock", 0);
		// Wraps below 1 to the last bike: from bike 1, the left arrow goes to bike 4.
		if (cont_motos < 1) {
			cont_motos = 4;
		}
		switch (cont_motos) {
			case 1:
				moto.sprite = moto_1;
				motoLock.enabled = false;
				isMotoUnlock = true;
				go_btn.sprite = go;
				break;
			case 2:
				moto.sprite = moto_2;
				if(moto_2_lock == 0){
					motoLock.enabled = true;
					motoLock.sprite = null;
					motoLock.sprite = moto_lock2;
					isMotoUnlock = false;
					go_btn.sprite = unlock;
				}else{
					motoLock.enabled = false;
					isMotoUnlock = true;
					go_btn.sprite = go;
				}
				break;
			case 3:
				moto.sprite = moto_3;
				if(moto_3_lock == 0){
					motoLock.enabled = true;
					motoLock.sprite = null;
					motoLock.sprite = moto_lock3;
					isMotoUnlock = false;
					go_btn.sprite = unlock;
				}else{
					motoLock.enabled = false;
					isMotoUnlock = true;
					go_btn.sprite = go;
				}
				break;
			case 4:
				moto.sprite = moto_4;
				if(moto_4_lock == 0){
					motoLock.enabled = true;
					motoLock.sprite = null;
					motoLock.sprite = moto_lock4;
					isMotoUnlock = false;
					go_btn.sprite = unlock;
				}else{
					motoLock.enabled = false;
					isMotoUnlock = true;
					go_btn.sprite = go;
				}
				break;
		}
	}
	public void pressFlechaDer()
	{
		cont_motos ++;
		moto_2_lock = PlayerPrefs.GetInt ("moto_2_lock", 0);
		moto_3_lock = PlayerPrefs.GetInt ("moto_3_lock", 0);
		moto_4_lock = PlayerPrefs.GetInt ("moto_4_lock", 0);
		// Wraps past 4 back to the first bike: from bike 4, the right arrow goes to bike 1.
		if (cont_motos > 4) {
			cont_motos = 1;
		}
		switch (cont_motos) {
		case 1:
			moto.sprite = moto_1;
			motoLock.enabled = false;
			isMotoUnlock = true;
			go_btn.sprite = go;
			break;
		case 2:
			moto.sprite = moto_2;
			if(moto_2_lock == 0){
				motoLock.enabled = true;
				motoLock.sprite = null;
				motoLock.sprite = moto_lock2;
				isMotoUnlock = false;
				go_btn.sprite = unlock;
			}else{
				motoLock.enabled = false;
				isMotoUnlock = true;
				go_btn.sprite = go;
			}
			break;
		case 3:
			moto.sprite = moto_3;
			if(moto_3_lock == 0){
				motoLock.enabled = true;
				motoLock.sprite = null;
				motoLock.sprite = moto_lock3;
				isMotoUnlock = false;
				go_btn.sprite = unlock;
			}else{
				motoLock.enabled = false;
				isMotoUnlock = true;
				go_btn.sprite = go;
			}
			break;
		case 4:
			moto.sprite = moto_4;
			if(moto_4_lock == 0){
				motoLock.enabled = true;
				motoLock.sprite = null;
				motoLock.sprite = moto_lock4;
				isMotoUnlock = false;
				go_btn.sprite = unlock;
			}else{
				motoLock.enabled = false;
				isMotoUnlock = true;
				go_btn.sprite = go;
			}
			break;
		}
	}
	private void motoLocker()
	{
		Emergente.SetActive (true);
		UnlockDialog.SetActive (true);
		// Each lockable bike costs 1000. This runs only when isMotoUnlock is false, which case 1
		// never sets.
		switch (cont_motos) {
			case 2:
				precio_moto = 1000;
				break;
			case 3:
				precio_moto = 1000;
				break;
			case 4:
				precio_moto = 1000;
				break;
		}
	}
	public void pressMotoLock()
	{
		Emergente.SetActive (true);
		UnlockDialog.SetActive (true);
		switch (cont_motos) {
			case 2:
				precio_moto = 1000;
				break;
			case 3:
				precio_moto = 1000;
				break;
			case 4:
				precio_moto = 1000;
				break;
		}
	}
	public void pressYesUnlockDialog()
	{
		// Example: with 1500 coins and a price of 1000, 500 is stored and shown, and the bike's
		// flag becomes 1. With 900 coins, the dialog gives way to the no-money message while the
		// backdrop stays up.
		if (money >= precio_moto) {
			Emergente.SetActive(false);
			UnlockDialog.SetActive(false);
			PlayerPrefs.SetInt("money", money-precio_moto);
			PlayerPrefs.Save();
			money = PlayerPrefs.GetInt ("money", 0);
			TextMoney.text = "" + money;
			motoLock.enabled = false;
			isMotoUnlock = true;
			go_btn.sprite = go;
			switch (cont_motos) {
			case 2:
				PlayerPrefs.SetInt ("moto_2_lock", 1);
				PlayerPrefs.Save ();
				break;
			case 3:
				PlayerPrefs.SetInt ("moto_3_lock", 1);
				PlayerPrefs.Save ();
				break;
			case 4:
				PlayerPrefs.SetInt ("moto_4_lock", 1);
				PlayerPrefs.Save ();
				break;
			}
		} else {
			UnlockDialog.SetActive(false);
			MessageNoMoney.SetActive(true);
		}
	}
	public void pressNoUnlockDialog(){
		Emergente.SetActive(false);
		UnlockDialog.SetActive(false);
	}
	public void pressOkMessageNoMoney(){
		Emergente.SetActive (false);
		MessageNoMoney.SetActive (false);
	}
    public void doYesVideo()
    {
        // With no internet, a toast is shown and the dialog closes. With a loaded video, the
        // reward arrives through the listener callbacks. Otherwise ForcePub runs and the reward is
        // granted at once.
        if (AndroidNativeFunctions.isConnectInternet())
        {
            if (GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().isVideoLoaded())
            {
                GameObject.Find("AdMobVideoReward").GetComponent<AdMobVideoRewardScript>().ShowAd();
            }
            else
            {
                UnityManager.GetActiveUnityManager.ForcePub();
                setPubliFin(0.5f);
            }
        }
        else
        {
            AndroidNativeFunctions.ShowToast("You need internet connection");
            this.doOk();
        }
    }

    void setPubliFin(float delay)
    {
        // Setting the flag first makes doReward pay out immediately, without waiting for an ad
        // callback.
        onReward = true;
        this.doReward();
        print("llamo al doreward con la publi");
    }

    public void doOk()
    {
        Emergente.SetActive(false);
        MessageNoMoney.SetActive(false);
    }
    public void doReward()
    {
        print("entro al doreward");
        if (this.onReward)
        {
            // Adds 100 to the stored balance rather than to the cached field, then saves and shows
            // it.
            money = PlayerPrefs.GetInt("money", 0) + 100;
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.Save();
            TextMoney.text = "" + money;
            this.onReward = false;
        }
        // Runs whether or not a reward was paid, so the backdrop and the no-money message close in
        // both cases.
        doOk();
    }

    public void onErrorReward(string err)
    {
        Debug.Log("Error");
    }

}
