/*
 * Drives the main menu. Awake decides whether the consent dialog must appear, resets the results
 * counter, creates the ad banner hidden, requests an interstitial and applies the saved sound
 * setting. The button handlers open dialogs, store the rate and sound choices in PlayerPrefs and
 * load other scenes behind the shared loading screen. The ad fields are static, so they persist
 * while scenes change.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIManagerMenuMain : MonoBehaviour {
	
	public GameObject DialogCredits;

	public Button ButtonSound;
	public Sprite SoundOn;
	public Sprite SoundOff;
	bool SoundIsOn;
	
	public static string IdBanner2 = "YOUR_ADMOB_BANNER_ID";
	public static string IdInterstitial = "YOUR_ADMOB_INTERSTITIAL_ID";

	public static bool BannerInitAndCreated = false;
	public static bool InterstitialRequested = false;
	public static int InterstitialCounter = 0;

	public static int InterstitialPoppingFrequency;
	public static bool InterstitialShownInUpgradePartsScript = false;

	public GameObject DialogCookie;

	/// <summary>
	/// Returns false once consent has been stored. Otherwise it checks the SIM country, then the
	/// network country, then the device time zone, and returns true on the first match. If nothing
	/// matches, it returns true only when a check threw or the time zone id is shorter than 10
	/// characters, so a failed lookup still shows the dialog.
	/// </summary>
	public bool showCookieDialog() {

		bool debug = false;
		bool result;
		
		if(PlayerPrefs.GetInt("CookiesAccepted", 0) != 0)
		{
			
			result = false;
			
		}
		else	//(PlayerPrefs.GetInt("CookiesAccepted", 0) == 0)
		{
			
			// Two-letter uppercase country codes, compared with the codes read from the device.
			List<string> countryNames = new List<string>();
			countryNames.Add("AT");
			countryNames.Add("BE");
			countryNames.Add("BG");
			countryNames.Add("HR");
			countryNames.Add("CY");
			countryNames.Add("CZ");
			countryNames.Add("DK");
			countryNames.Add("EE");
			countryNames.Add("FI");
			countryNames.Add("FR");
			countryNames.Add("GF");
			countryNames.Add("PF");
			countryNames.Add("TF");
			countryNames.Add("DE");
			countryNames.Add("GR");
			countryNames.Add("HU");
			countryNames.Add("IE");
			countryNames.Add("IT");
			countryNames.Add("LV");
			countryNames.Add("LT");
			countryNames.Add("LU");
			countryNames.Add("MT");
			countryNames.Add("NL");
			countryNames.Add("PL");
			countryNames.Add("PT");
			countryNames.Add("RO");
			countryNames.Add("SK");
			countryNames.Add("SI");
			countryNames.Add("ES");
			countryNames.Add("SE");
			countryNames.Add("ES");
			countryNames.Add("GB");
			
			
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass context = new AndroidJavaClass("android.content.Context");
			string TELEPHONY_SERVICE = context.GetStatic<string>("TELEPHONY_SERVICE");
			AndroidJavaObject telephonyManager = activity.Call<AndroidJavaObject>("getSystemService", TELEPHONY_SERVICE);
			
			//1.1 try to use the get the SIM country ISO
			try {
				
				string simCountry = telephonyManager.Call<string>("getSimCountryIso");
				
				if (simCountry != null) {
					
					// Only a two-letter code is uppercased and compared; an empty or longer value
					// falls through to the next check.
					if (simCountry.Length == 2)
					{
						simCountry = simCountry.ToUpper();
						for ( int i = 0; i < countryNames.Count; i++)
						{
							if (countryNames[i].Equals(simCountry))
							{
								return true;
							}
						}
					}
					
				}
				
			} catch ( System.Exception ) {
				
				debug = true;
				
			}
			
			//1.2. If we are on GSM network and we use the iso code of mobile network
			try {
				
				int phoneType = telephonyManager.Call<int>("getPhoneType");
				int PHONE_TYPE_CDMA = telephonyManager.GetStatic<int>("PHONE_TYPE_CDMA");
				
				// CDMA phones skip this step, so for them only the time zone can match.
				if (phoneType != PHONE_TYPE_CDMA)
				{
					
					string networkCountryIso = telephonyManager.Call<string>("getNetworkCountryIso");
					
					if (networkCountryIso != null) {
						
						if (networkCountryIso.Length == 2)
						{
							networkCountryIso = networkCountryIso.ToUpper();
							for ( int i = 0; i < countryNames.Count; i++)
							{
								if (countryNames[i].Equals(networkCountryIso) == true)
								{
									return true;
								}
							}
						}
						
					}
					
				}
				
			} catch ( System.Exception ) {
				
				debug = true;
				
			}
			
			
			AndroidJavaClass timeZone = new AndroidJavaClass("java.util.TimeZone");
			AndroidJavaObject defaultTimeZone = timeZone.CallStatic<AndroidJavaObject>("getDefault");
			string timeZoneId = defaultTimeZone.Call<string>("getID");
			
			// Lowercased so that an id such as Europe/Paris contains euro and matches.
			timeZoneId = timeZoneId.ToLower();
			
			try{
				
				if (timeZoneId.Length < 10){
					
					debug = true;
					
				}else if (timeZoneId.Contains("euro")){
					
					return true;
					
				}
				
			} catch ( System.Exception ) {
				
				debug = true;
				
			}
			
			try{
				
				if (timeZoneId.Length < 10){
					
					debug = true;
					
				}else if (timeZoneId.Contains("europe")){
					
					return true;
					
				}
				
			} catch ( System.Exception ) {
				
				debug = true;
				
			}
			
			
			if (debug == true){
				
				result = true;
				
			}else{
				
				result = false;
				
			}
			
		}//else
		
		
		return result;
		
	}
	/// <summary>
	/// Leaves the dialog open, so the player still has to confirm with CookieOk.
	/// </summary>
	public void CookieDetails(){
		
		DialogCookie.SetActive(true);
		Application.OpenURL("http://www.google.com/intl/en/policies/privacy/partners/");
		
	}
	/// <summary>
	/// Storing 1 makes showCookieDialog return false on later launches, so the dialog does not
	/// appear again.
	/// </summary>
	public void CookieOk(){
		
		DialogCookie.SetActive(false);
		PlayerPrefs.SetInt("CookiesAccepted", 1);
		
	}

	void Awake(){
		
		//<GDPR>
		if(showCookieDialog()){
			
			DialogCookie.SetActive(true);
			
		}
		//</GDPR>

		PlayerPrefs.SetInt("ResultsMenuShownCounter", 0); 
		
		InterstitialPoppingFrequency = 1;
		
		// The banner is created hidden here; the results and stage select screens call
		// hideBanner(false) to show it.
		AdMobAndroid.createBanner (IdBanner2, AdMobAndroidAd.BANNER, AdMobAdPlacement.TOP_CENTER);
		AdMobAndroid.hideBanner (true);
		
		// Requested here so that the results screen can display it in its Awake.
		AdMobAndroid.requestInterstital (IdInterstitial);
		
		// A missing key counts as 1, so sound starts on for a new player.
		if(PlayerPrefs.GetInt("SoundOn", 1) != 0){
			
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play();
			
		}else{
			
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause();
			
		}
		
	}
	
	
	void Start () {
	
	}
	
	
	void Update () {
	
	}

	public void Rate(){
		
		PlayerPrefs.SetInt("RateButtonPressed", 1);
		//Google Play		--> market
		//Amazon Appstore	--> amzn
		Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
		
	}//Rate()

	public void Play(){
		
		// The overlay is shown before the load, and LoadingScreen.Update hides it once no level is
		// loading.
		LoadingScreen.Show();
		Application.LoadLevel ("UpgradeParts");
		
	} //Play()
	
	
	public void Quit(){
		
		LoadingScreen.Show();
		Application.Quit();
		
	}
	
	
	public void CreditsOpen(){
		
		DialogCredits.SetActive(true);
		
	}
	
	
	public void CreditsClose(){
		
		DialogCredits.SetActive(false);
		
	}
	
	/// <summary>
	/// Flips the flag and saves SoundOn, which each menu's Awake reads to restore the sprite and
	/// the music state.
	/// </summary>
	public void Sound(){
		
		if (SoundIsOn) {
			
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause();
			PlayerPrefs.SetInt("SoundOn", 0);
			
		} else if (!SoundIsOn) {
			
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play();
			PlayerPrefs.SetInt("SoundOn", 1);
			
		}
		
	}

}
