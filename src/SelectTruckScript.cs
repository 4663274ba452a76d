using UnityEngine;
using System.Collections;

public class SelectTruckScript: MonoBehaviour 
{

	/// <summary>
	/// Menu GUITexts
	/// </summary>
	public  GUIText GUITextHeader;
	public  GUIText GUITextVersionNumber;

	/// <summary>
	/// Menu GUITextures (back button) and images:
	/// </summary>
	public  GUITexture GUITextureBackButton;	
	public  Texture BackButtonNotPressed;
	public  Texture BackButtonPressed;

	public  GUITexture GUITextureMoreButton;
	public  Texture MoreButtonNotPressed;
	public  Texture MoreButtonPressed;

	/// <summary>
	/// Control boolean variables for button tapping
	/// </summary>
	private bool GUITextureBackButtonStillPressed = false;
	
	private bool GUITextureMoreButtonStillPressed = false;

	/// <summary>
	/// Sound button GUITexture object
	/// </summary>
	public  GUITexture GUITextureSoundButton;

	/// <summary>
	/// Sound button textures object
	/// </summary>
	public  Texture SoundOnTexture;
	public  Texture SoundOffTexture;
	
	/// <summary>
	/// Variable to set if the sound is on or off
	/// </summary>
	private int SoundOn;
	
	/// <summary>
	/// Boolean variable to capture button taps on the sound button
	/// </summary>
	private bool GUITextureSoundButtonStillPressed = false;
	
	/// <summary>
	/// Boolean Variable to turn Loading texture on and off
	/// </summary>
	private bool LoadingOn = false;
	
	/// <summary>
	/// Texture to apply to background - Loading Screen
	/// </summary>
	public  Texture LoadingScreen;

	public GameObject CaterpillarPrefab;
	public GameObject TransporterPrefab;

	private float ScaleRatio = 0.65f;

	public void OnGUI()
	{
		if (LoadingOn)
		{
			// A negative depth draws this box above OnGUI calls from scripts with a higher depth.
			GUI.depth = -10;
			GUI.Box (new Rect ((Screen.width - LoadingScreen.width) / 2, (Screen.height - LoadingScreen.height) / 2, LoadingScreen.width , LoadingScreen.height), LoadingScreen); //GUI.Box() must be called from OnGUI()
		}

		if (Application.isLoadingLevel == false)
		{
			LoadingOn = false;
		}
	}

	/// <summary> 
	/// In charge of setting the Sound Button and the music from the stored Sound value
	/// </summary>
	public void Awake()
	{	
		// A missing key defaults to 1, so sound starts on at first launch. Any nonzero stored
		// value counts as on.
		SoundOn = PlayerPrefs.GetInt("SoundOn", 1);
		
		if (SoundOn != 0)
		{
			GUITextureSoundButton.texture = SoundOnTexture;				
			JukeBoxScript.Play();
		}
		
		else
			GUITextureSoundButton.texture = SoundOffTexture; 
	}

	public void Start()
	{
		// A missing key shows "Version 1.00". F2 always gives two decimals, so 1.5 shows as
		// "Version 1.50".
		GUITextVersionNumber.text = "Version " + PlayerPrefs.GetFloat("VersionNumber", 1f).ToString("F2");
		
		/// Scaling down for 320x480 screens
		if (Screen.width == 480 && Screen.height == 320) //means the device is an old iPhone or iPod
		{
			ScaleLayoutGUITextsForSmallScreen();
			ScaleLayoutGUITexturesForSmallScreen();
		}
	}
	
	/// <summary> 
	/// When we have to implement the scaling down for 320x480 screens, we have to redesing the GUITexts
	/// </summary>
	public void ScaleLayoutGUITextsForSmallScreen()
	{	
		// The cast truncates: size 40 becomes 26, and size 30 becomes 19 (from 19.5).
		GUITextHeader.fontSize = (int)(GUITextHeader.fontSize * ScaleRatio);
		GUITextVersionNumber.fontSize = (int)(GUITextVersionNumber.fontSize * ScaleRatio);
	}
	
	/// <summary> 
	/// When we have to implement the scaling down for 320x480 screens, we have to redesing the GUITextures
	/// </summary>
	public void ScaleLayoutGUITexturesForSmallScreen()
	{
		// Rect is a struct, so it must be copied, changed and assigned back. Only width and height
		// shrink (100x100 becomes 65x65); x and y keep their offsets.
		Rect soundInset = GUITextureSoundButton.pixelInset;
		soundInset.width *= ScaleRatio;
		soundInset.height *= ScaleRatio;
		GUITextureSoundButton.pixelInset = soundInset;
			
		Rect backInset = GUITextureBackButton.pixelInset;
		backInset.width *= ScaleRatio;
		backInset.height *= ScaleRatio;
		GUITextureBackButton.pixelInset = backInset;

		Rect moreInset = GUITextureMoreButton.pixelInset;
		moreInset.width *= ScaleRatio;
		moreInset.height *= ScaleRatio;
		GUITextureMoreButton.pixelInset = moreInset;
	}

	public void Update()
	{
		// No button hit test is done here, so any click or tap swaps the trucks, including taps on
		// the sound, back and more buttons.
		if(Input.GetMouseButtonDown(0)) 
		{
			// The tap toggles which truck sits at x = -1.3. This branch runs only when the
			// Caterpillar's x equals -1.3f exactly. It then moves the Caterpillar 8 units right
			// (to 6.7) and puts the Transporter at -1.3.
			if (CaterpillarPrefab.transform.position.x == -1.3f)
			{
				CaterpillarPrefab.transform.position =  new Vector3( CaterpillarPrefab.transform.position.x + 8, CaterpillarPrefab.transform.position.y, CaterpillarPrefab.transform.position.z);
				
				TransporterPrefab.transform.position =  new Vector3( -1.3f, TransporterPrefab.transform.position.y, TransporterPrefab.transform.position.z);
			}
			else
			{
				CaterpillarPrefab.transform.position = new Vector3( -1.3f, CaterpillarPrefab.transform.position.y, CaterpillarPrefab.transform.position.z);
				// This shifts the Transporter 8 units left of wherever it is; it is not set to a
				// fixed x.
				TransporterPrefab.transform.position = new Vector3( TransporterPrefab.transform.position.x - 8, TransporterPrefab.transform.position.y, TransporterPrefab.transform.position.z);
			}
		}

		int i = 0;
		Touch[] myTouches = Input.touches;
		
		// Each flag latches the button, so a held finger fires the action only on the first frame
		// of contact. It fires again only after a lone touch leaves the button or all touches end.
		while (i < myTouches.Length)
		{
			if (GUITextureSoundButton.HitTest (myTouches[i].position))
			{
				if (GUITextureSoundButtonStillPressed == false) 
				{
					GUITextureSoundButtonStillPressed = true;
					
					ChangeGUITextureSoundButton();
				}
			}
			else if (Input.touchCount == 1)
				GUITextureSoundButtonStillPressed = false;
			
			
			if (GUITextureBackButton.HitTest (myTouches[i].position))
			{
				if (GUITextureBackButtonStillPressed == false) 
				{
					GUITextureBackButtonStillPressed = true;
					
					StartCoroutine (BlinkGUITextureBackButton());
				}
			}
			else if (Input.touchCount == 1)
				GUITextureBackButtonStillPressed = false;

			if (GUITextureMoreButton.HitTest (myTouches[i].position))
			{
				if (GUITextureMoreButtonStillPressed == false) 
				{
					GUITextureMoreButtonStillPressed = true;
					
					StartCoroutine (BlinkGUITextureMoreButton());
				}
			}
			else if (Input.touchCount == 1)
				GUITextureMoreButtonStillPressed = false;

			i++;
		}
		
		// With no touches the loop above never runs, so the flags have to be cleared here or the
		// buttons would stay latched.
		if (Input.touchCount == 0)
		{
			GUITextureSoundButtonStillPressed = false;
			
			GUITextureBackButtonStillPressed = false;

			GUITextureMoreButtonStillPressed = false;
		}
	}
	
	/// <summary> 
	/// Method to change Sound Button and Stop/Play Music
	/// </summary>
	public void ChangeGUITextureSoundButton() //acts as toggle button
	{
		if (SoundOn == 1)
		{
			JukeBoxScript.Pause();
			
			GUITextureSoundButton.texture = SoundOffTexture;
			// The value is saved so that Awake restores the same state in the next scene or
			// session.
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
	
	/// <summary> 
	/// Methods that makes GUITexture BackButton to blink
	/// </summary>
	public IEnumerator BlinkGUITextureBackButton()
	{
		GUITextureBackButton.texture = BackButtonPressed;
		yield return new WaitForSeconds (0.2f);	
		GUITextureBackButton.texture = BackButtonNotPressed;

		// The scene changes only after the pressed texture has shown for 0.2 s.
		Application.LoadLevel("UpgradeParts");
	}
	
	/// <summary> 
	/// Methods that makes GUITexture MoreButton to blink
	/// </summary>
	public IEnumerator BlinkGUITextureMoreButton()
	{
		// This only blinks; the More button loads no scene.
		GUITextureMoreButton.texture = MoreButtonPressed;
		yield return new WaitForSeconds (0.2f);	
		GUITextureMoreButton.texture = MoreButtonNotPressed;
	}
}
