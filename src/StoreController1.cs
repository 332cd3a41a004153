/*
 * Runs a store screen where the player steps through a row of aircraft models and sees the current
 * one with its name, price and three stat bars. It shows either a play button or a buy button,
 * depending on whether that model is owned. The selected index, cash, ownership flags and boost
 * count are all kept in PlayerPrefs, which is how this screen shares state with other scenes.
 * Awake scales the music and sound sources by the stored volume settings, and Start restores the
 * saved index and fills the panel. next and previous swap the active model, save the index and
 * refresh the panel through helicheker. Buy takes the price through transaction and then refreshes
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreController1 : MonoBehaviour
{
	/// <summary>
	/// Models addressed by heliIndex. Each select method deactivates the current model before
	/// activating the new one. Start only activates the saved model and deactivates nothing.
	/// </summary>
	public GameObject[] helis ;

	/// <summary>
	/// Current position in helis. Every change is mirrored into the "helinum" key right away, so
	/// the saved selection always matches the model on screen.
	/// </summary>
	int heliIndex;
	bool chk;
	public Text dollartext;
	public GameObject play ;
	public GameObject buy ;

	private bool boost;
	private bool boostin;
	
	public AudioClip ButtonClick ;
	private int speed;

    public Text JetName;
    public Text jetPrice;

    public GameObject PurchaseBundle;

    public GameObject NextButton;
    public GameObject PreviousButton;

    //TOP BAR
    public Image Speed;
    public Image Sheild;
    public Image Missiles;
    public GameObject TopBar;
    public AudioSource[] Soundaudio;
    /// <summary>
    /// Holds the unscaled volumes of Soundaudio, one per source. It must be at least as long as
    /// Soundaudio, because Awake writes Soun[j] for each source.
    /// </summary>
    public float[] Soun;
    private float musicBaseVolume;

    private void Awake()
    {
        if (PlayerPrefs.GetInt("ads") == 0)
        {
        }
        // The base volume is read before it is scaled. For example, a base of 0.8 and a music
        // setting of 0.5 give 0.4. PlayerPrefs.GetFloat returns 0 for a missing key, so the music
        // is silent until a setting is saved.
        musicBaseVolume = GameObject.Find("BGMusic").GetComponent<AudioSource>().volume;
        print(PlayerPrefs.GetFloat("music"));
        GameObject.Find("BGMusic").GetComponent<AudioSource>().volume = (musicBaseVolume * PlayerPrefs.GetFloat("music"));

        // The first loop records the original volumes and the second applies the sound setting.
        // They are split so each multiply uses the stored original, e.g. 1.0 × 0.25 = 0.25.
        for (int j = 0; j < Soundaudio.Length; j++)
        {
            Soun[j] = Soundaudio[j].GetComponent<AudioSource>().volume;

        }
        for (int j = 0; j < Soundaudio.Length; j++)
        {
            Soundaudio[j].GetComponent<AudioSource>().volume = Soun[j] * PlayerPrefs.GetFloat("sound");
          
        }
    }
    void Start ()
    {
        if (PlayerPrefs.GetInt ("ads") == 0) {
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep ;
		// Falls back to 0 when nothing is saved. The stored value must lie within helis' bounds,
		// since it indexes the array directly.
		heliIndex = PlayerPrefs.GetInt("helinum",0);
		helis[heliIndex].SetActive(true);
	
        helicheker ();
	
	
	}

	
	void Update ()
	{
		
		// Reads cash from PlayerPrefs every frame, so this plain number replaces the "$"-prefixed
		// text that helicheker writes by the next frame.
		dollartext.text = PlayerPrefs.GetInt("cash",0).ToString () ;

        // Escape first closes the bundle panel if it is open. Only when the panel is closed does
        // it leave for the menu scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (PurchaseBundle.activeInHierarchy)
                ClosePurchaseBundle();
            else
                Application.LoadLevel("NightMenuScene");
        }
    }



    public void next ()
	{
		

		// Wraps around: on the last model the next step goes to index 0. For example, with 5
		// models, index 4 goes to 0.
		if (heliIndex < (helis.Length - 1)) {
			selectNextHeli ();
		} else {
		
			selectFirstHeli ();
		
			
		}
		
		helicheker ();
		
	}

	void selectNextHeli ()
	{
		// The old model has to be hidden before the index moves, because after the increment it
		// can no longer be reached through heliIndex.
		helis [heliIndex].SetActive (false);
		heliIndex = heliIndex + 1;
			PlayerPrefs.SetInt ("helinum", heliIndex);
		
		helis [heliIndex].SetActive (true);
	
			chk = false;

		
	}

	void selectFirstHeli ()
	{
		helis [heliIndex].SetActive (false);
		heliIndex = 0;
		PlayerPrefs.SetInt ("helinum", heliIndex);
		helis [heliIndex].SetActive (true);
		chk = false;

	}

	public void previous ()
	{

		// Mirrors next: at index 0 the step wraps to the last model.
		if (heliIndex > 0) {
			selectPreviousHeli ();
		} else {
			selectLastHeli ();
		}

		
		// Queues a second panel refresh 2.25 s later as well as the immediate call. Both read
		// heliIndex at the moment they run.
		Invoke ("helicheker", 2.250f);
		
		
		helicheker ();
		
	}

	void selectPreviousHeli ()
	{
		helis [heliIndex].SetActive (false);
		heliIndex = heliIndex - 1;
		PlayerPrefs.SetInt ("helinum", heliIndex);
		helis [heliIndex].SetActive (true);
		chk = false;


	}

	void selectLastHeli ()
	{
		helis [heliIndex].SetActive (false);
		heliIndex = helis.Length - 1;
		PlayerPrefs.SetInt ("helinum", heliIndex);
		helis [heliIndex].SetActive (true);
			
			chk = false;
			
		
		
	}

    /// <summary>
    /// Maps the current index to its name, price label, stat-bar widths (x scale) and ownership
    /// state. All three bars copy y and z from Speed's scale. Index 0 is always playable and has an
    /// empty price. Indices above 4 match no branch and leave the panel as it was.
    /// </summary>
    void helicheker ()
	{

        dollartext.text = "$" + PlayerPrefs.GetInt("cash", 0).ToString();

        if (heliIndex==0)
        {
            jetPrice.text = string.Empty;
            play.SetActive(true);
            buy.SetActive(false);
            JetName.text = "BELL AH-1Z VIPER";
            Speed.rectTransform.localScale= new Vector3(0.35f, Speed.rectTransform .localScale.y, Speed.rectTransform .localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.30f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.40f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
        }
       else if (heliIndex == 1)
        {
            JetName.text = "ATAK - 120";
          
            jetPrice.text = "PRICE : $11000" ;
            Speed.rectTransform.localScale = new Vector3(0.45f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.40f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.50f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            // An ownership flag of 1 means the model is bought. A missing key reads as 0, so the
            // buy button shows.
            if (PlayerPrefs.GetInt("ATAK - 120", 0) == 1)
            {
                play.SetActive(true);
                buy.SetActive(false);
            }
            else
            {
                play.SetActive(false);
                buy.SetActive(true);
            }
        }

		else if (heliIndex == 2) {
			JetName.text = "MI 17";
            jetPrice.text = "PRICE : $45000";
            Speed.rectTransform.localScale = new Vector3(0.30f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.60f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.80f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            if (PlayerPrefs.GetInt("mi17", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);	

				
			} else {
				play.SetActive (false);
				buy.SetActive (true);	
					
			}
			

		} else if (heliIndex == 3) {
			JetName.text = "APPACHE";
            jetPrice.text = "PRICE : $80000";
            Speed.rectTransform.localScale = new Vector3(0.60f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.80f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(0.80f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            if (PlayerPrefs.GetInt("appache", 0) == 1) {
				play.SetActive (true);
				buy.SetActive (false);	

				
			} else {
				play.SetActive (false);
				buy.SetActive (true);	

			}
			

		} else if (heliIndex == 4) {
			JetName.text = "MI 28 HAVOC";
            jetPrice.text = "PRICE : $115000";
            Speed.rectTransform.localScale = new Vector3(0.90f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Sheild.rectTransform.localScale = new Vector3(0.90f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            Missiles.rectTransform.localScale = new Vector3(1.00f, Speed.rectTransform.localScale.y, Speed.rectTransform.localScale.z);
            if (PlayerPrefs.GetInt("havoc", 0) == 1) {
				play.SetActive (true);
                buy.SetActive(false);	
			} else {
				play.SetActive (false);
				buy.SetActive (true);	


			}
		}

	}


    /// <summary>
    /// Compares stored cash with the fixed price for the current index. Only when cash is at least
    /// the price does it set the ownership flag, deduct the price, refresh the panel and add 4
    /// boosts. Otherwise nothing changes, and index 0 has no branch. For example, cash 50000 at
    /// index 2 leaves 5000 and adds 4 boosts.
    /// </summary>
    public void Buy()
    {

		if (heliIndex == 1) {
			if(PlayerPrefs.GetInt("cash", 0) >= 11000)
			{
				PlayerPrefs.SetInt ("ATAK - 120", 1);
				transaction (11000);
				helicheker ();
                // GetInt returns 0 when "boosts" is missing, so the first purchase stores 4.
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
			}else{
			}
			
		} else if (heliIndex == 2) {
			if(PlayerPrefs.GetInt("cash", 0) >= 45000)
			{
				PlayerPrefs.SetInt ("mi17", 1);
				transaction (45000);
				helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
			}
			
		} else if (heliIndex == 3) {
			if(PlayerPrefs.GetInt("cash", 0) >= 80000)
			{
				PlayerPrefs.SetInt ("appache", 1);
				transaction (80000);
				helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
			}
			
		} else if (heliIndex == 4) {
			if(PlayerPrefs.GetInt("cash", 0) >= 115000)
			{
				PlayerPrefs.SetInt ("havoc", 1);
				transaction (115000);
				helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
			}
			
		} else if (heliIndex == 5) {
			if(PlayerPrefs.GetInt("cash", 0) >= 24000)
			{
				PlayerPrefs.SetInt ("f35", 1);
				transaction (24000);
				helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
			}
			

			} else if (heliIndex == 6) {
				if(PlayerPrefs.GetInt("cash", 0) >= 42000)
				{
					PlayerPrefs.SetInt ("f22", 1);
					transaction (42000);
					helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
				}
				
			} else if (heliIndex == 7) {
				if(PlayerPrefs.GetInt("cash", 0) >= 65000)
				{
					PlayerPrefs.SetInt ("mig21", 1);
					transaction (65000);
					helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
				}
				
			} else if (heliIndex == 8) {
				if(PlayerPrefs.GetInt("cash", 0) >= 88000)
				{
					PlayerPrefs.SetInt ("mig25", 1);
					transaction (88000);
					helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
				}
				
			} else if (heliIndex == 9) {
				if(PlayerPrefs.GetInt("cash", 0) >= 105000)
				{
					PlayerPrefs.SetInt ("mig29", 1);
					transaction (105000);
					helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
				}
				
			} else if (heliIndex == 10) {
				if(PlayerPrefs.GetInt("cash", 0) >= 125000)
				{
					PlayerPrefs.SetInt ("su35", 1);
					transaction (125000);
					helicheker ();
                PlayerPrefs.SetInt("boosts", PlayerPrefs.GetInt("boosts") + 4);
            }else{
				}
				
			}


		

    }


    /// <summary>
    /// Does no funds check of its own. It relies on Buy having confirmed cash &gt;= amount, which
    /// keeps the balance from going negative. It writes the new balance without the "$" prefix.
    /// </summary>
    void transaction(int amount)
    {

        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0) - amount);
        dollartext.text = PlayerPrefs.GetInt("cash",0).ToString();

    }



    void disboolin()
    {
        boostin = false;
    }



    /// <summary>
    /// Hides the top bar while the bundle panel is open. ClosePurchaseBundle reverses this, and
    /// Escape in Update also calls it.
    /// </summary>
    public void ShowPurchaseBundle()
    {
        TopBar.SetActive(false);
       PurchaseBundle.SetActive(true);
    }

    public void ClosePurchaseBundle()
    {
        TopBar.SetActive(true);
       PurchaseBundle.SetActive(false);
    }
    public void Play()
    {
		// Plays the click at the main camera's position, at the stored sound volume.
		AudioSource.PlayClipAtPoint (ButtonClick,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));

        // Saves nothing here, because every select method has already written the chosen index to
        // "helinum".
        Application.LoadLevel("MissionsNew");
        print("storesce" + PlayerPrefs.GetInt("helinum"));

}

    public void back()
    {
		// Plays the same click as Play, then returns to the menu scene.
		AudioSource.PlayClipAtPoint (ButtonClick,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
        Application.LoadLevel("NightMenuScene");
	}
}
