/*
 * Drives a bike selection screen. Start reads the saved money and each bike's lock flag from
 * PlayerPrefs. The left and right handlers cycle motoActual through 1 to 5, and loadMoto shows the
 * matching sprite and lock overlay. doDesbloquear opens the unlock dialog and sets the price for a
 * locked bike, and doYes then either spends the money, saves the unlock and refreshes, or swaps to
 * the not-enough-money dialog. onGoNext passes a zero-based bike index through
 * GlobalVars.motoElegida and loads LevelSelect only for unlocked bikes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MotoSelectController : MonoBehaviour {

    public Text money;

    public Sprite moto1;
    public Sprite moto2;
    public Sprite moto3;
    public Sprite moto4;
    public Sprite moto5;


    public Sprite locked2;
    public Sprite locked3;
    public Sprite locked4;
    public Sprite locked5;

    public Image motoImage;
    public Image lockImage;
    public GameObject lockItem;

    public GameObject unlockEmer;
    public GameObject moneyEmer;

    /// <summary>
    /// Coin balance shown in money, loaded from and saved back to the moneyActual PlayerPrefs key.
    /// </summary>
    private int moneyActual;

    /// <summary>
    /// Current bike, one-based from 1 to 5; onGoNext stores it as motoActual minus one, so bike 3
    /// becomes motoElegida 2.
    /// </summary>
    private int motoActual;
    /// <summary>
    /// Price set by doDesbloquear and read by doYes, so doYes depends on doDesbloquear running
    /// first for the current bike.
    /// </summary>
    private int precioMoto;




    /// <summary>
    /// True means locked. Bike 1 is always unlocked, and the other four mirror the PlayerPrefs keys
    /// moto2block to moto5block.
    /// </summary>
    private bool moto1block;
    private bool moto2block;
    private bool moto3block;
    private bool moto4block;
    private bool moto5block;




	// Use this for initialization
	void Start () {

        moneyActual = PlayerPrefs.GetInt("moneyActual", 0);
        money.text = "" + moneyActual;

        moto1block = false;
        precioMoto = 0;

        // A missing key defaults to 1, so on a first run bikes 2 to 5 start locked; doYes writes 0
        // to unlock one.
        if (PlayerPrefs.GetInt("moto2block", 1) == 1)
        {
            moto2block = true;
        }
        else
        {
            moto2block = false;
        }

        if (PlayerPrefs.GetInt("moto3block", 1) == 1)
        {
            moto3block = true;
        }
        else
        {
            moto3block = false;
        }

        if (PlayerPrefs.GetInt("moto4block", 1) == 1)
        {
            moto4block = true;
        }
        else
        {
            moto4block = false;
        }

        if (PlayerPrefs.GetInt("moto5block", 1) == 1)
        {
            moto5block = true;
        }
        else
        {
            moto5block = false;
        }

        // The screen always opens on bike 1 with the unlock dialog hidden.
        motoActual = 1;
        loadMoto();
        unlockEmer.SetActive(false);
	}

    /// <summary>
    /// Shows the sprite for motoActual and, if that bike is still locked, enables the lock overlay
    /// with that bike's locked sprite. A value outside 1 to 5 leaves the display unchanged.
    /// </summary>
    private void loadMoto()
    {

        switch (motoActual)
        {
            case 1:
                motoImage.sprite = moto1;
                lockItem.SetActive(false);
                break;
            case 2:
                motoImage.sprite = moto2;
                
                if (moto2block)
                {
                    lockItem.SetActive(true);
                    lockImage.sprite = locked2;
                }
                else
                {
                    lockItem.SetActive(false);
                }
            
                break;
            case 3:
                motoImage.sprite = moto3;
                if (moto3block)
                {
                    lockItem.SetActive(true);
                    lockImage.sprite = locked3;
                }
                else
                {
                    lockItem.SetActive(false);
                }
                break;
            case 4:
                motoImage.sprite = moto4;
                if (moto4block)
                {
                    lockItem.SetActive(true);
                    lockImage.sprite = locked4;
                }
                else
                {
                    lockItem.SetActive(false);
                }
                break;
            case 5:
                motoImage.sprite = moto5;
                if (moto5block)
                {
                    lockItem.SetActive(true);
                    lockImage.sprite = locked5;
                }
                else
                {
                    lockItem.SetActive(false);
                }
                break;
        }

    }

	
	// Update is called once per frame
	void Update () {

        // On Android the back button arrives as Escape, so it also returns to Menu.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SceneManager.LoadScene("Menu");
        }
	}

    public void onBack()
    {
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// A locked bike does nothing here, so the player must unlock it before moving on.
    /// </summary>
    public void onGoNext()
    {
        
        switch (motoActual)
        {
            case 1:
                GlobalVars.motoElegida = 0;
                SceneManager.LoadScene("LevelSelect");
                break;
            case 2:
                if (!moto2block)
                {
                    GlobalVars.motoElegida = 1;
                    SceneManager.LoadScene("LevelSelect");
                }
                break;
            case 3:
                if (!moto3block)
                {
                    GlobalVars.motoElegida = 2;
                    SceneManager.LoadScene("LevelSelect");
                }
                break;
            case 4:
                if (!moto4block)
                {
                    GlobalVars.motoElegida = 3;
                    SceneManager.LoadScene("LevelSelect");
                }
                break;
            case 5:
                if (!moto5block)
                {
                    GlobalVars.motoElegida = 4;
                    SceneManager.LoadScene("LevelSelect");
                }
                break;
        }
    }

    /// <summary>
    /// Wraps around, so going left from bike 1 lands on bike 5.
    /// </summary>
    public void goIzq()
    {
        if (motoActual>1)
        {
            motoActual--;
        } else
        {
            motoActual = 5;
        }
        loadMoto();

    }

    /// <summary>
    /// Wraps around, so going right from bike 5 lands on bike 1.
    /// </summary>
    public void goDer()
    {
        if (motoActual<5)
        {
            motoActual++;
        }
        else
        {
            motoActual = 1;
        }
        loadMoto();

    }

    /// <summary>
    /// Only opens the confirmation dialog and records the price, and no money changes until doYes.
    /// Bike 1 and bikes already unlocked do nothing.
    /// </summary>
    public void doDesbloquear()
    {

        switch (motoActual)
        {
            case 1:

                break;
            case 2:
                if (moto2block)
                {

                    unlockEmer.SetActive(true);

                    precioMoto = 1000;
                }
                break;
            case 3:
                if (moto3block)
                {
                    unlockEmer.SetActive(true);

                    precioMoto = 3000;

                }
                break;
            case 4:
                if (moto4block)
                {
                    unlockEmer.SetActive(true);

                    precioMoto = 4000;
                }
                break;
            case 5:
                if (moto5block)
                {

                    unlockEmer.SetActive(true);

                    precioMoto = 5000;
                }
                break;
        }
    }

    /// <summary>
    /// For example, with 3500 coins on bike 3 (price 3000), bike 3 unlocks and 500 coins remain.
    /// With 2500 coins the unlock dialog closes and moneyEmer opens instead.
    /// </summary>
    public void doYes()
    {

        if (moneyActual >= precioMoto)
        {

            switch (motoActual)
            {
                case 2:
                    moto2block = false;
                    PlayerPrefs.SetInt("moto2block", 0);
                    break;
                case 3:
                    moto3block = false;
                    PlayerPrefs.SetInt("moto3block", 0);
                    break;
                case 4:
                    moto4block = false;
                    PlayerPrefs.SetInt("moto4block", 0);
                    break;
                case 5:
                    moto5block = false;
                    PlayerPrefs.SetInt("moto5block", 0);
                    break;
            }

            // Save writes the cleared lock flag and the new balance together, so both survive a
            // restart.
            moneyActual = moneyActual - precioMoto;
            PlayerPrefs.SetInt("moneyActual", moneyActual);
            PlayerPrefs.Save();
            money.text = "" + moneyActual;

            unlockEmer.SetActive(false);


            // Refreshes the display so the lock overlay disappears now that the flag is cleared.
            loadMoto();

        } else
        {
            unlockEmer.SetActive(false);
            moneyEmer.SetActive(true);

        }

    }

    /// <summary>
    /// Closes the unlock dialog without buying; precioMoto keeps its last value.
    /// </summary>
    public void doNo()
    {
        unlockEmer.SetActive(false);
    }

    /// <summary>
    /// Dismisses the not-enough-money dialog opened by doYes.
    /// </summary>
    public void doOk()
    {
        moneyEmer.SetActive(false);
    }

}
