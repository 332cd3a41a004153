/*
 * Runs the in-game HUD and mission flow for one scene. Each frame it scales a health bar from the
 * player's HP and watches for the player (and, in GamePlay2n, the "base" object) to vanish, which
 * starts a delayed failure screen. It also routes Escape presses to closing a bundle, pausing or
 * unpausing. Pausing and mission end happen in stages through Invoke: a panel appears at once, and
 * a later callback shows the banner and sets Time.timeScale to 0. The public static IsPaused,
 * MFail and MComp flags are reset in Start, and replay, Menu and next set timeScale back to 1
 * before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameHud : MonoBehaviour
{
    public GameObject MissionCompletePanel;//mission completed
    public GameObject MissionFailPanel;//mission failed
    public static bool IsPaused;//pause value
    public GameObject PauseMenu;
    public GameObject TopBar;
    bool failHandled;
    public static bool MFail, MComp;
    public WeaponLauncher GuidedMissile;
    public GameObject GMissileBundle;
    public GameObject BoostBundle;
    public int guidedMissileNum = 0;
    private float startTime;
    private bool failScheduled = false;
	public GameObject CrosshairObject;
	public GameObject Player;
	public Image PlayerHealth;
	public Text PlayerHealthTex;
	private float playerHp;
	private float startHp;

    void Awake()
    {
        // Global volume comes from the saved "sound" preference and is 0, which is muted, when
        // nothing is stored.
        AudioListener.volume = PlayerPrefs.GetFloat("sound", 0);
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
        }
    }

    void Start()
    {
		CrosshairObject=GameObject.FindGameObjectWithTag("Crosshair");
		Player=GameObject.FindGameObjectWithTag("Player");
        Time.timeScale = 1;
        MComp = false;
        MFail = false;
        IsPaused = false;
        startTime = Time.time;

        GuidedMissile = Player.GetComponentInChildren<WeaponLauncher>();
        // The saved "guidedmissile" count and the inspector's guidedMissileNum are added to
        // whatever ammo the launcher already holds.
        GuidedMissile.Ammo += PlayerPrefs.GetInt("guidedmissile") + guidedMissileNum;

        if (GuidedMissile.Ammo == 0)
        {
        }
		// HP is read once here, and Update divides by it, so the bar and percent are relative to
		// this value: HP 75 of 150 gives scale 0.5 and "50%".
		startHp=Player.GetComponent<DamageManager>().HP;
		playerHp=startHp;
		print (startHp);
        AdsManager.Instance.hideBanner();
    }

    // Update is called once per frame
    void Update()
    {
		// Unity treats a destroyed GameObject as false, so once the player is destroyed the bar
		// drops to zero width and the text reads "0 %".
		if (Player) {
			playerHp=Player.GetComponent<DamageManager>().HP;
			PlayerHealth.rectTransform.localScale=new Vector3(playerHp/startHp,PlayerHealth.rectTransform.localScale.y,PlayerHealth.rectTransform.localScale.z);
			PlayerHealthTex.text=(Mathf.RoundToInt(playerHp/startHp * 100)).ToString()+"%";
		}
		else {
			PlayerHealth.rectTransform.localScale=new Vector3(0,PlayerHealth.rectTransform.localScale.y,PlayerHealth.rectTransform.localScale.z);
			PlayerHealthTex.text="0 %";
		}

        // Outside GamePlay2n only losing the player fails the mission; in GamePlay2n losing the
        // "base" object fails it too.
        if (Application.loadedLevelName != "GamePlay2n")
        {
            // No failure is raised while the complete panel is up, the missile bundle is open or
            // the game is paused, so those states are left alone until they end.
            if (GameObject.FindGameObjectWithTag("Player") == null
                && MissionCompletePanel.activeInHierarchy == false && failHandled == false && GMissileBundle.activeInHierarchy == false && IsPaused == false)
            {
                MFail = true;
                TopBar.SetActive(false);
                // failHandled stops this block from running again. failScheduled makes sure
                // missionFailed is scheduled only once.
                if (failScheduled == false)
                {
                    // TopBar hides at once, but missionFailed runs 3.1 s later in scaled time, so
                    // it waits for as long as time is stopped.
                    Invoke("missionFailed", 3.1f);
                    failScheduled = true;
                }
                failHandled = true;
            }
        }
        else
        {
            if (GameObject.FindGameObjectWithTag("Player") == null || GameObject.FindGameObjectWithTag("base") == null)
            {
				if(MissionCompletePanel.activeInHierarchy == false && failHandled == false && GMissileBundle.activeInHierarchy == false && IsPaused == false)
	            {
	                MFail = true;
	                TopBar.SetActive(false);
	                if (failScheduled == false)
	                {
	                    Invoke("missionFailed", 3.1f);
	                    failScheduled = true;
	                }
	                failHandled = true;
	            }
            }
        }
        // Escape is handled in priority order: an open missile bundle closes first, then the boost
        // bundle, then a paused game resumes, and otherwise the game pauses.
        if (Input.GetKeyDown(KeyCode.Escape) == true)
        {

            if (GMissileBundle.activeInHierarchy == true)
            {
                closeGMissileBundle();
            }
            else if (BoostBundle.activeInHierarchy == true)
            {
                gameObject.GetComponent<Booster>().HideBoosterBundle();
            }
            else if (IsPaused == true && timeStopped == true)
            {
                // Resuming by Escape needs timeStopped, which turns true only once timeStop has
                // run about 0.35 s after pause(), so a second press inside that window does
                // nothing.
                unpause();
                timeStopped = false;
            }
            else if (IsPaused == false)
            {
                pause();
            }
        }
    }
    /// <summary>
    /// timeStop sets this and only the Escape path clears it; a direct call to unpause() leaves it
    /// unchanged.
    /// </summary>
    bool timeStopped = false;
    void missionFailed()
    {
        print("Failed...............");
        if (PlayerPrefs.GetInt("ads") == 0)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.levelfailed();
        }
        print("mission failed");
        Time.timeScale = 0;
        MissionFailPanel.SetActive(true);
    }
    public void replay()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Menu()
    {
        Time.timeScale = 1;
        Application.LoadLevel("MissionsNew");
    }
    public void next()
    {
        Time.timeScale = 1;
        // Each GamePlayNn scene leads to the cutscene of the next level; any other scene name
        // loads nothing.
        if (Application.loadedLevelName == "GamePlay1n")
        {
            Application.LoadLevel("GamePlay2nCut");
        }
        else if (Application.loadedLevelName == "GamePlay2n")
        {
            Application.LoadLevel("GamePlay3nCut");
        }
        else if (Application.loadedLevelName == "GamePlay3n")
        {
            Application.LoadLevel("GamePlay4nCut");
        }
        else if (Application.loadedLevelName == "GamePlay4n")
        {
            Application.LoadLevel("GamePlay5nCut");
        }
    }
    public void pause()
    {
        // Pausing is refused once the mission has ended either way, or while the missile bundle is
        // open.
        if (MComp == false && MFail == false && MissionFailPanel.activeInHierarchy == false && MissionCompletePanel.activeInHierarchy == false && GMissileBundle.activeInHierarchy == false)
        {
            //assigning variable....
            IsPaused = true;
            ///to show pause menu.
            TopBar.SetActive(false);
            PauseMenu.SetActive(true);
            // The menu shows now, mediation shows the banner 0.1 s later, and timeStop sets
            // timeScale to 0 after another 0.25 s.
            Invoke("mediation", 0.1f);
        }
    }

    void mediation()
    {
        print("paused...............");
        if (PlayerPrefs.GetInt("ads") == 0)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.Levelpaused();
        }
        Invoke("timeStop", 0.25f);
    }
    void timeStop()
    {
        Time.timeScale = 0;
        timeStopped = true;
    }
    public void unpause()
    {
        if (MissionFailPanel.activeInHierarchy == false && MissionCompletePanel.activeInHierarchy == false && GMissileBundle.activeInHierarchy == false)
        {
            //to running time....
            CancelInvoke("mediation"); CancelInvoke("timeStop");
            Time.timeScale = 1;
            //assigning variable....
            IsPaused = false;
            AccelerometerCalibrator.Calibrate();
            //to remove pause menu
            PauseMenu.SetActive(false);
            TopBar.SetActive(true);
            if (PlayerPrefs.GetInt("ads") == 0)
            {
                AdsManager.Instance.hideBanner();

            }
        }
    }
    public void Missioncomplete()
    {
        // Once MComp is set, pause() is refused from here on.
        MComp = true;
        TopBar.SetActive(false);
        MissionCompletePanel.SetActive(true);
        // After 0.7 s showCompleteDialog shows the banner and stops time.
        Invoke("showCompleteDialog", 0.7f);
    }
    void showCompleteDialog()
    {
        print("complete...............");
        // This branch checks the "remove_ads" preference, while the pause and fail paths check
        // "ads".
        if (PlayerPrefs.GetInt("remove_ads") == 0)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.Levelcomplete();
        }
        MissionCompletePanel.SetActive(true);
        Time.timeScale = 0;
    }
    public void FireGMissile()
    {

        // Only the saved purchase count is lowered, and only while the launcher still has ammo;
        // the launcher's own Ammo is left as it is here.
        if (GuidedMissile.Ammo > 0)
        {
            if (PlayerPrefs.GetInt("guidedmissile") > 0)
            {
                PlayerPrefs.SetInt("guidedmissile", PlayerPrefs.GetInt("guidedmissile") - 1);
            }
        }
        else
        {
        }
    }
    public void closeGMissileBundle()
    {
        Time.timeScale = 1;
        // Ammo is set to the saved count alone, so the guidedMissileNum added in Start is not
        // added again.
        GuidedMissile.Ammo = PlayerPrefs.GetInt("guidedmissile");
        GMissileBundle.SetActive(false);
        TopBar.SetActive(true);
    }
}
