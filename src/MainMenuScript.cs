/*
 * Runs the main menu. Awake resets a results counter, sets up the ad banner, requests an
 * interstitial once per app run, tints the menu texts and sets the sound icon from the saved
 * preference. Start shrinks two icons and shifts two scene objects on a 480x320 screen. Update
 * hit-tests each touch against the buttons: Play, Credits and Quit start coroutines that flash the
 * text, play a click and then load a level, open the credits window or quit. OnGUI draws the
 * credits window while its flag is set.
 */
using UnityEngine;
using System.Collections;


public class MainMenuScript : MonoBehaviour
{
	public AudioClip ClickSound;
	
	public GUIText GUITextPlay;
	public GUIText GUITextCredits;
	public GUIText GUITextQuit;
	public GUIText GUITextVersionNumber;
	
	/// <summary>
	/// Each flag is set on the first touch inside its button. It is cleared when a lone touch lands
	/// elsewhere or no touches remain, so a held finger starts the action only once.
	/// </summary>
	private bool GUITextPlayButtonStillPressed;
	private bool GUITextCreditsButtonStillPressed;
	private bool GUITextQuitButtonStillPressed;
	
	public GameObject Transporter;
	public GameObject Box;
	 
	public Color MenuFontColor;
	
	public GUITexture GUITextureRateButton;
	
	public JukeBoxScript JukeBox;
	public GUITexture GUITextureSoundButton;
	public Texture SoundOnTexture;
	public Texture SoundOffTexture;
	
	/// <summary>
	/// Mirrors the saved "SoundOn" preference. ChangeGUITextureSoundButton switches it between 1
	/// (music on) and 0 (off).
	/// </summary>
	private int SoundOn;
	private bool GUITextureSoundButtonStillPressed;
	
	/// <summary>
	/// Set by BlinkCreditsGUIText after its flash and cleared by the window's Close button.
	/// </summary>
	private bool CreditsMenuButtonIsClicked = false;
	private float sw;
	private float sh;
	public Rect WindowRect;
	public GUISkin MySkin;

    // Banner/interstitial variables
	public static string IdBanner = "YOUR_ADMOB_BANNER_ID";
	public static string IdInterstitial = "YOUR_ADMOB_INTERSTITIAL_ID";
	public static bool BannerInitAndCreated;
	/// <summary>
	/// Static, so it persists across reloads of this scene and the interstitial is requested only
	/// on the first Awake.
	/// </summary>
	public static bool InterstitialRequested;
	public static int InterstitialCounter;
	public static int InterstitialPoppingFrequency;
	public static bool InterstitialShownInUpgradePartsScript;
	
	/// <summary>
	/// World-space x offset added to Transporter and Box on the 480x320 screen.
	/// </summary>
	private float MovementNeed = 0.12f;
	public float ScaleRatio = 0.65f;

	
	
	//-------------------------------------------------------------------------------------
	// CreditsMenu
	//-------------------------------------------------------------------------------------
	void OnGUI()
	{
		// Read on every GUI event so the window follows the current screen size.
		sw = Screen.width;
		sh = Screen.height;
		
		// The window is half the screen in each dimension and centred; at 800x480 it is 400x240 at
		// (200, 120).
		if(CreditsMenuButtonIsClicked)
			WindowRect = GUI.Window(0, new Rect(sw/2-0.25f*sw, sh/2-0.25f*sh, sw*0.5f, sh*0.5f), DoMyWindow, "",MySkin.window);
	
	} // end of OnGUI()
	
	//Make the contents of the window
	void DoMyWindow (int windowID) 
	{
		// Only an exact 480x320 screen gets the smaller padding and fonts.
		if(Screen.width == 480 && Screen.height == 320)
		{
			MySkin.label.padding.top = 18;
			MySkin.label.fontSize = 15;
			MySkin.button.fontSize = 15;
			
			GUI.Label(new Rect(0, 0, sw*0.5f, sh*0.5f), 
		          "Programming and design:\n"+
		          "Telnevo\n\n"+
		          "Music:\n"+
		          "Sam Lorne", MySkin.label);
		}
		else
		{
			MySkin.label.padding.top = 28;
			MySkin.label.fontSize = 22;
			MySkin.button.fontSize = 22;
			
			GUI.Label(new Rect(0, 0, sw*0.5f, sh*0.5f), 
		          "Programming and design:\n"+
		          "Telnevo\n\n"+
		          "Music:\n"+
		          "Sam Lorne", MySkin.label);
		}
		
		// Coordinates are relative to the window, which is 0.5*sw wide. x = 0.25*sw - 0.05*sw
		// centres the 0.1*sw button. y = 0.38*sh puts its bottom at 0.46*sh, inside the 0.5*sh
		// window.
		if(GUI.Button(new Rect(0.25f*sw - 0.1f*sw / 2, 0.5f*sh - 0.1f*sh*1.2f, sw*0.1f, sh*0.08f),
		           "Close",MySkin.button))
			CreditsMenuButtonIsClicked = false;
	} // end of DoMyWindow() 
	
		
			
	void Awake()
	{
		PlayerPrefs.SetInt("ResultsMenuShownCounter", 0);
		InterstitialPoppingFrequency = 1;
		
		// Banner init: It is very important to init the banner at the very beginning, otherwise the app will stop meanwhile
		AdMobAndroid.createBanner(IdBanner, AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
		AdMobAndroid.hideBanner(false);	
		
		// Interstitial init.
		if(!InterstitialRequested)
		{
			InterstitialRequested = true;
			AdMobAndroid.requestInterstital(IdInterstitial);
		}
		
		// Also the colour each blink coroutine restores after its flash.
		MenuFontColor = new Color(0.8f, 0.8f, 0.8f);
		GUITextPlay.material.color = MenuFontColor;
		GUITextCredits.material.color = MenuFontColor;
		GUITextQuit.material.color = MenuFontColor;
		
		// Defaults to 1, so a first run starts with music on; here any nonzero value counts as on.
		SoundOn = PlayerPrefs.GetInt("SoundOn", 1);
		
		if(SoundOn != 0)
		{
			GUITextureSoundButton.texture = SoundOnTexture;
			JukeBoxScript.Play();
		}
		else
		{
			GUITextureSoundButton.texture = SoundOffTexture;
		}
	}
	
	// Use this for initialization
	void Start()
	{
			// The small-screen layout runs only at exactly 480x320.
			if(Screen.width == 480 && Screen.height == 320)
			{
				// HTC Desire Z
				ScaleLayoutGUITextsForSmallScreen();
				ScaleLayoutGUITexturesForSmallScreen();
				
				// Shift to right
				Vector3 transporterPosition = Transporter.transform.position;
				// position returns a Vector3 copy, so the change must be written back to take
				// effect.
				transporterPosition.x = transporterPosition.x + MovementNeed;
				Transporter.transform.position = transporterPosition;
				Vector3 boxPosition = Box.transform.position;
				boxPosition.x = boxPosition.x + MovementNeed;
				Box.transform.position = boxPosition;
			}
	}
	
	// Update is called once per frame
	void Update()
	{
		// COMPATIBILITY REASONS
		foreach(Touch touch in Input.touches)
		{
			// With several fingers down, a touch outside a button does not clear its flag. Another
			// finger still holding the button therefore cannot retrigger it.
			if(GUITextPlay.HitTest(touch.position))
			{
				if(GUITextPlayButtonStillPressed == false)
				{
					GUITextPlayButtonStillPressed = true;
					// GUIText button
					StartCoroutine("BlinkPlayGUIText");
				}
			}
			else if (Input.touchCount == 1)
				GUITextPlayButtonStillPressed = false;
			
			if(GUITextCredits.HitTest(touch.position))
			{
				if(GUITextCreditsButtonStillPressed == false)
				{
					GUITextCreditsButtonStillPressed = true;
					// Picking Credits button
					StartCoroutine("BlinkCreditsGUIText");
				}
			}
			else if (Input.touchCount == 1)
				GUITextCreditsButtonStillPressed = false;
			
			if(GUITextQuit.HitTest(touch.position))
			{
				if(GUITextQuitButtonStillPressed == false)
				{
					GUITextQuitButtonStillPressed = true;
					// Picking Quit button
					StartCoroutine("BlinkQuitGUIText");
				}
			}
			else if (Input.touchCount == 1)
				GUITextQuitButtonStillPressed = false;
			
			
			if(GUITextureSoundButton.HitTest(touch.position))
			{
				if(GUITextureSoundButtonStillPressed == false)
				{
					GUITextureSoundButtonStillPressed = true;
					ChangeGUITextureSoundButton();
				}
			}
			else if (Input.touchCount == 1)
				GUITextureSoundButtonStillPressed = false;
			
			
			// Rate uses TouchPhase.Began instead of a flag, so only a touch's first frame opens
			// the store page.
			if(GUITextureRateButton.HitTest(touch.position) && touch.phase == TouchPhase.Began)
			{
				PlayerPrefs.SetInt("RateButtonPressed", 1);
				Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
			}
			
		} // end of foreach
		
		
		//  COMPATIBILITY REASONS - reset booleans. These will be true if finger sits idle there.
		if(Input.touchCount == 0)
		{
			// With no touches at all, every flag clears so the next tap can trigger again.
			GUITextureSoundButtonStillPressed = false;
			GUITextPlayButtonStillPressed = false;
			GUITextCreditsButtonStillPressed = false;
			GUITextQuitButtonStillPressed = false;
		}
	}
	//---------------------------------------------------------------
	
	
	
	IEnumerator BlinkPlayGUIText()
	{
		// Flashes the tint and plays the click on this object's AudioSource. The 0.1 s wait lets
		// both start before the level loads.
		GUITextPlay.material.color = new Color32(198,183,137,255);
		audio.PlayOneShot(ClickSound);
		yield return new WaitForSeconds(0.1f);
		GUITextPlay.material.color = MenuFontColor;
		
		Application.LoadLevel("UpgradeParts");
	}
	
	
	IEnumerator BlinkCreditsGUIText()
	{
		GUITextCredits.material.color = new Color32(198,183,137,255);
		audio.PlayOneShot(ClickSound);
		yield return new WaitForSeconds(0.1f);
		// The window opens only after the flash finishes.
		CreditsMenuButtonIsClicked = true;
		GUITextCredits.material.color = MenuFontColor;
	}
	
	
	IEnumerator BlinkQuitGUIText()
	{
		GUITextQuit.material.color = new Color32(198,183,137,255);
		audio.PlayOneShot(ClickSound);
		yield return new WaitForSeconds(0.1f);
		GUITextQuit.material.color = MenuFontColor;
		Application.Quit();
	}
	
	
	void ChangeGUITextureSoundButton()
	{	
		// Music state, icon and saved preference change together so they stay in step.
		if(SoundOn == 1)
		{
			JukeBoxScript.Pause();
			GUITextureSoundButton.texture = SoundOffTexture;
			PlayerPrefs.SetInt("SoundOn", 0);
			SoundOn = 0;
		}
		else
		{
			JukeBoxScript.Play();
			GUITextureSoundButton.texture = SoundOnTexture;
			PlayerPrefs.SetInt("SoundOn", 1);
			SoundOn = 1;
		}
	}
	
	
	void ScaleLayoutGUITextsForSmallScreen()
	{
		// The int cast truncates: a font size of 20 at 0.65 becomes 13.
		GUITextVersionNumber.fontSize = (int)(GUITextVersionNumber.fontSize*ScaleRatio);
	}
	
	
	void ScaleLayoutGUITexturesForSmallScreen()
	{
	
		// pixelInset is a Rect copy, so it is scaled and reassigned. Only width and height change;
		// at 0.65 a 64x64 inset becomes 41.6x41.6 with the same origin.
		Rect soundInset = GUITextureSoundButton.pixelInset;
		soundInset.width = soundInset.width * ScaleRatio;
		soundInset.height = soundInset.height * ScaleRatio;
		GUITextureSoundButton.pixelInset = soundInset;
		
		Rect rateInset = GUITextureRateButton.pixelInset;
		rateInset.width = rateInset.width * ScaleRatio;
		rateInset.height = rateInset.height * ScaleRatio;
		GUITextureRateButton.pixelInset = rateInset;
	}
	
	
} // last bracket
