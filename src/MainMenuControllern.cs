/*
 * Drives the main menu scene. On load it restores saved cash, sound and music levels and the
 * control scheme from PlayerPrefs, and applies them to audio sources, buttons and sliders. Buttons
 * call the public methods to switch between the Menu, Setting, Help and quit-dialog panels, start
 * play and change settings, and each change is saved to PlayerPrefs at once. Escape steps back
 * from Setting or Help, or else toggles the quit dialog. The volume handlers scale from base
 * volumes that Awake captures.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class MainMenuControllern : MonoBehaviour {

	public GameObject quitdialog;
	public GameObject Setting;
	public GameObject Menu;
	private bool quitDialogOpen;
	public AudioClip click;
	public Slider soundBar;
	public Slider musicBar;
	public AudioSource[] Soundaudio;
	/// <summary>
	/// Each source's volume as found in Awake, index-matched to Soundaudio; it must be at least as
	/// long as Soundaudio or Awake throws.
	/// </summary>
	public float[] Soun;
	private static  bool interstitialShown = false ;
	public   Text DollarText;
	public bool joyStick;
	public Button joystickButton;
	public Sprite joystickButtonOn;
	public Sprite joystickButtonOff;
	public Button simpleButton;
	public Sprite simpleButtonOn;
	public Sprite simpleButtonOff;
	/// <summary>
	/// The BGMusic source's scene volume, read once so music changes scale from it rather than
	/// compounding.
	/// </summary>
	private float musicBaseVolume;
	public GameObject Help;
	public GameObject HelpButton;

	void Awake() {

		DollarText.text = PlayerPrefs.GetInt ("cash", 0).ToString ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Default both levels to full so the first run's sliders and scaling start at 1.
		if(!PlayerPrefs.HasKey("sound")) {
			PlayerPrefs.SetFloat("sound",1f);
		}
		
		if(!PlayerPrefs.HasKey("music")) {
			PlayerPrefs.SetFloat("music",1f);
		}
		
		musicBaseVolume = GameObject.Find("BGMusic").GetComponent<AudioSource>().volume;
		GameObject.Find("BGMusic").GetComponent<AudioSource>().volume = musicBaseVolume * PlayerPrefs.GetFloat("music");
		
		// Capture the bases before scaling, since the next loop overwrites the volumes the bases
		// are read from.
		for(int i = 0; i < Soundaudio.Length; i ++) {
			Soun[i] = Soundaudio[i].GetComponent<AudioSource>().volume;
			
		}
		
		for(int j = 0; j < Soundaudio.Length; j++) {
			
			Soundaudio[j].GetComponent<AudioSource>().volume = Soun[j] * PlayerPrefs.GetFloat("sound");
		}
		
		// Any stored value but 1, including a missing key (read as 0), selects the simple control;
		// the branch below then writes the key back as 0 or 1.
		if (PlayerPrefs.GetInt ("control") == 1)
			joyStick = true;
		else
			joyStick = false;
		
		if (joyStick == true) {
			
			joystickButton.image.sprite = joystickButtonOn;
			simpleButton.image.sprite = simpleButtonOff;
			PlayerPrefs.SetInt ("control", 1);
			
		} else {
			
			joystickButton.image.sprite = joystickButtonOff;
			simpleButton.image.sprite = simpleButtonOn;
			PlayerPrefs.SetInt("control", 0);
			
		}
		soundBar.value = PlayerPrefs.GetFloat("sound");
		musicBar.value = PlayerPrefs.GetFloat("music");
	}
	void Start ()
	
	{
		quitDialogOpen=false;
		AdsManager.Instance.showBanner ();
	}
	
	void Update ()
	
	{
		
		
		if (Input.GetKeyDown(KeyCode.Escape) ) {					
			
			AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
			if(Setting.activeInHierarchy == true )
			{

				Setting.SetActive(false);
				Menu.SetActive(true);
			}
			else if(Help.activeInHierarchy == true )
			{
				
				Help.SetActive(false);
				HelpButton.SetActive(false);
				Menu.SetActive(true);
			}
			else{
			// Mirrors the dialog's visibility; Dissmissquit resets it so the next Escape opens the
			// dialog instead of closing it.
			quitDialogOpen = !quitDialogOpen;
			if(quitDialogOpen == true )
			
			{
				quitdialog.SetActive(true);
					AdsManager.Instance.Levelquit();
				Menu.SetActive(false);
				
			}
			
			else
				
			{
				
				quitdialog.SetActive(false);
				Menu.SetActive(true);
				
			}
			}
		
		
		}
		
	}
	
	void LateUpdate ()
	{
	}
	
	
	/// <summary>
	/// interstitialShown is static, so it survives scene reloads. The interstitial shows at most
	/// once per app run, and only while "ads" is 0.
	/// </summary>
	public void play()
		
	{		if(interstitialShown == false && PlayerPrefs.GetInt("ads") == 0)
		{

			AdsManager.Instance.ShowInterstitail();
			AdsManager.Instance.hideBanner ();
			interstitialShown = true;
		}
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		Application.LoadLevel("stor2");
		
		
	}
	
	public void Dissmissquit() {
		
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		quitDialogOpen = false;
		quitdialog.SetActive(false);
		Menu.SetActive(true);
		
	}
	
	
	public void QuitApp() {
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		Application.Quit ();
		
	}
	
	public void more()

   {
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	
	public void share() {		
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));		
		SocialNetworks.ShareURL("Gunship Heli Battle","https://play.google.com/store/apps/details?id=com.example.gunship.heli.battle");
	}
	public void back() {	
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		Menu.SetActive (true);
		Setting.SetActive (false);
	}
	public void Rate() {		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gunship.heli.battle");
	}
	public void settings() {
		
		AudioSource.PlayClipAtPoint(click,Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		Setting.SetActive (true);
		Menu.SetActive (false);
	}
	public void SwitchControl () {
		
		// Exactly one of the two buttons shows its On sprite; the choice is stored under
		// "control", with 1 for joystick and 0 for simple.
		joyStick = !joyStick;
		
		
		
		if (joyStick == true) {
			
			joystickButton.image.sprite = joystickButtonOn;
			simpleButton.image.sprite = simpleButtonOff;
			
			PlayerPrefs.SetInt ("control", 1);
		} else {
			
			joystickButton.image.sprite = joystickButtonOff;
			simpleButton.image.sprite = simpleButtonOn;
			PlayerPrefs.SetInt("control", 0);
		}
	}
	
	
	public void SoundVolumeChanged() {
		
		PlayerPrefs.SetFloat("sound",soundBar.value);
		
		for(int i = 0; i <  Soundaudio.Length; i++) {
			
			// Scales the Awake base rather than the current volume, so slider moves don't
			// compound: a base of 0.5 with a slider at 0.6 gives 0.3.
			Soundaudio[i].GetComponent<AudioSource>().volume =Soun[i] *  PlayerPrefs.GetFloat("sound");
			
		}
		
		
	}
	
	public void MusicVolumeChanged() {
		print (PlayerPrefs.GetFloat("sound"));
		print (PlayerPrefs.GetFloat("music"));
		PlayerPrefs.SetFloat("music",musicBar.value);
		// Same scaling as sound, for example a base of 0.8 with music at 0.5 gives 0.4.
		GameObject.Find("BGMusic").GetComponent<AudioSource>().volume = musicBaseVolume * PlayerPrefs.GetFloat("music");
		
	}
public void ShowHelp () {
		
		Help.SetActive(true);
		Menu.SetActive(false);
		HelpButton.SetActive(true);
		
		
	}

	/// <summary>
	/// Undoes ShowHelp, as the Escape path for Help does.
	/// </summary>
	public void CloseHelp () {
		
		Help.SetActive(false);
		Menu.SetActive(true);
		HelpButton.SetActive(false);
		
	}
}
