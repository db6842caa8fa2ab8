/*
 * Runs the title screen. Start sets the prompt text from the system language, keeps the screen
 * awake and, on Android, sets up or shows ads. Update handles the back key, and OnGUI turns a tap
 * anywhere into loading the gameplay scene.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class mainMenu : MonoBehaviour {

	public GUIStyle emptyStyle;
	public Texture2D loadingBTx;
	
	/// <summary>
	/// Set by the first tap and never cleared here, so the loading image keeps drawing until the
	/// scene changes.
	/// </summary>
	private bool loadingB = false;
	private AudioPlayer player;
	private SystemLanguage currentLang;
	public GameObject txt;
	
	void Start () {
		//Check Language to get strings//
		if (Application.systemLanguage == SystemLanguage.Spanish) {
			txt.GetComponent<Text>().text = "Toque Para Jugar";
		}else if (Application.systemLanguage == SystemLanguage.Japanese) {
			txt.GetComponent<Text>().text = "å†\u008Dç”Ÿã\u0081™ã‚‹ã‚¿ãƒƒãƒ—";
		}else if (Application.systemLanguage == SystemLanguage.Chinese) {
			txt.GetComponent<Text>().text = "ç‚¹å‡»çŽ©";
		}else if (Application.systemLanguage == SystemLanguage.English) {
			txt.GetComponent<Text>().text = "Tap To Play";
		}
		
		// Requires an object named "AudioPlayer" in the scene; if none is found, GetComponent on
		// the null result throws.
		player = GameObject.Find("AudioPlayer").GetComponent<AudioPlayer>();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Time.timeScale = 1;
		
		//Banner and Interstitial Admob//
		if (Application.platform == RuntimePlatform.Android) {
			// Under 10 seconds since app start is treated as the first visit, so the ads are
			// created then; on a later return to the menu the interstitial is shown instead.
			if (Time.realtimeSinceStartup < 10) {
				NewAdmob.Admob.BannerStart("YOUR_BANNER_AD_UNIT_ID");
				NewAdmob.Admob.InterstitialStart("YOUR_INTERSTITIAL_AD_UNIT_ID");
			}else {
				NewAdmob.Admob.ShowInterstitial();
			}
		}
	}
	
	void Update () {
		// On Android the back key arrives as Escape.
		if (Input.GetKeyUp(KeyCode.Escape)){
			//Show Admob Interstitial//
			if (NewAdmob.Admob.Interstitial.IsLoaded()){
				NewAdmob.Admob.ShowExitInterstitial();
			}else {
				Application.Quit();
			}
		}
	}

	//Start Game Button//
	void OnGUI() {
		float buttonWidth = Screen.width;
		float buttonHeight = Screen.height;
		
		// The button covers the whole screen with empty text and emptyStyle, so a tap anywhere
		// presses it.
		if(GUI.Button(new Rect(0,0, buttonWidth, buttonHeight), string.Empty, emptyStyle)) {
			Application.LoadLevel("gamePlay");
			player.playSound("button");
			loadingB = true;
		}
		
		if (loadingB) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingBTx);
		}
	}
}
