/*
 * Runs the end-of-level results screen. Awake counts visits toward a rate prompt, shows an
 * interstitial ad, tints the labels and restores the sound setting. Start reads the last run's
 * stats from PlayerPrefs, adds coins to the saved total and then clears those stats. Update turns
 * touches into sound, continue and rate actions. OnGUI draws the rate window when Awake's visit
 * counter hits a set value. All state between scenes passes through PlayerPrefs keys.
 */
using System;
using UnityEngine;

[Serializable]
public class ResultsScript : MonoBehaviour
{
	public GUIText GUITextHeader;
	public GUIText GUITextResultsText;
	public GUIText GUITextTimePoints;
	public GUIText GUITextNewBestTimePoints;
	public GUIText GUITextDistanceTravelledWithCargoPoints;
	public GUIText GUITextCoinsNow;
	
	
	
	public GUITexture GUITextureRateButton;
	
	
	public GUITexture GUITextureContinueButton;
	
	public Texture ContinueButtonNotPressed;
	
	public Texture ContinueButtonPressed;
	
	/// <summary>
	/// Latch set on the first frame the continue button is touched, so a held finger starts the
	/// blink and scene load only once.
	/// </summary>
	private bool GUITextureContinueButtonStillPressed;
	
	public GUITexture GUITextureSoundButton;
	
	public Texture SoundOnTexture;
	
	public Texture SoundOffTexture;
	
	/// <summary>
	/// Local copy of the SoundOn pref; ChangeGUITextureSoundButton flips this value and the pref
	/// together.
	/// </summary>
	private int SoundOn;
	
	/// <summary>
	/// Latch for the sound button, so a held touch toggles sound once rather than every frame.
	/// </summary>
	private bool GUITextureSoundButtonStillPressed;
	
	
	
	private int StageNumber;
	
	/// <summary>
	/// Read in Start and used to scale the time bonus.
	/// </summary>
	private int LevelNumber;
	
	private float FinishedTime;
	
	private float NewRecord;
	
	
	
    //Rate pop-up variables
    private bool RatePopUpMenuCloseButtonIsClicked;
    
    /// <summary>
    /// Screen size cached in each OnGUI call so DoMyWindow can size its label and buttons against
    /// the window.
    /// </summary>
    private float sw;
    
    private float sh;
    
    public Rect WindowRect;
    
    public GUISkin MySkin;
    
    public Color MenuFontColor;
    
    /// <summary>
    /// Shrink factor for fonts and button insets on 480x320 screens; Unity's serialized Inspector
    /// value replaces this constructor default.
    /// </summary>
    public float ScaleRatio;
    
    public ResultsScript()
    {
        ScaleRatio = 0.65f;
    }

    public virtual void OnGUI()
    {
        sw = Screen.width;
        sh = Screen.height;

        // Close hides the window only until the scene loads again, while Rate sets the pref that
        // suppresses it for good.
        if(!RatePopUpMenuCloseButtonIsClicked)
        {
            if(PlayerPrefs.GetInt("RateButtonPressed", 0) == 0)
            {
                // Awake raises the counter once per load and stops it at 51, so the prompt appears
                // only on the 25th and 50th visits.
                if(PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) == 25 ||
                   PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) == 50)
                {
                    // The window is half the screen wide and centred horizontally; its top sits a
                    // quarter down the screen and it is 0.4 of the screen tall.
                    WindowRect = GUI.Window(0, new Rect(sw/2 - sw*0.25f, sh/2 - sh*0.25f, sw*0.5f, sh*0.4f), DoMyWindow, string.Empty, MySkin.window);
                }
            }
        }
    }

    public virtual void DoMyWindow(int windowID)
    {
        //*****
        //*RATE
        //*****
        if(Screen.width == 480 && Screen.height == 320)
        {
            MySkin.label.fontSize = 20;
            MySkin.button.fontSize = 15;
            
            GUI.Label(new Rect(0, 0, sw*0.5f, sh*0.4f), "If you like this game, please rate it!", MySkin.label);
        }
        else
        {
            MySkin.label.fontSize = 28;
            MySkin.button.fontSize = 22;
            
            GUI.Label(new Rect(0, 0, sw*0.5f, sh*0.4f), "If you like this game,\nplease rate it!", MySkin.label);
        }

        // Buttons sit either side of the window centre with a gap of a third of a button width. At
        // 800 pixels wide, the window is 400, buttons are 80, Rate starts at 93.3 and Close at
        // 226.7.
        if (GUI.Button(new Rect(sw*0.5f/2 - sw*0.1f - sw*0.1f/3, sh*0.4f - sh*0.1f*1.2f, sw*0.1f, sh*0.08f), "Rate", MySkin.button))
        {
            PlayerPrefs.SetInt("RateButtonPressed", 1);

            Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
        }
        else if (GUI.Button(new Rect(sw*0.5f/2 + sw*0.1f/3, sh*0.4f - sh*0.1f*1.2f, sw*0.1f, sh*0.08f), "Close", MySkin.button))
        {
            RatePopUpMenuCloseButtonIsClicked = true;
        }
    }

    public virtual void Awake()
    {
        if(PlayerPrefs.GetInt("RateButtonPressed", 0) == 0)
        {
            // Capping at 51 keeps the counter past 50, so neither trigger value matches again.
            if(PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) < 51)
            {
                PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) + 1);
            }
        }

        // An interstitial ad is shown on every arrival at this screen.
        AdMobAndroid.displayInterstital();
        AdMobAndroid.hideBanner(false);
        
        //***************
        //*Change font color (cause default black font color is not looking good)
        MenuFontColor = new Color(0.8f, 0.8f, 0.8f);
        GUITextHeader.material.color = MenuFontColor;
        GUITextResultsText.material.color = MenuFontColor;
        GUITextTimePoints.material.color = MenuFontColor;
        GUITextNewBestTimePoints.material.color = MenuFontColor;
        GUITextDistanceTravelledWithCargoPoints.material.color = MenuFontColor;
        GUITextCoinsNow.material.color = MenuFontColor;
        
        
        
        
        
        
        
        // Music resumes only if a JukeBoxScript instance exists. The button texture is set either
        // way.
        SoundOn = PlayerPrefs.GetInt("SoundOn", 1);
        if(SoundOn != 0)
        {
            GUITextureSoundButton.texture = SoundOnTexture;
        
            if(JukeBoxScript.instance != null)
            {
                JukeBoxScript.Play();
            }
        }
        else
        {
            GUITextureSoundButton.texture = SoundOffTexture;
        }
    }

    public virtual void Start()
    {
        StageNumber = PlayerPrefs.GetInt("StageNumber", 1);
        LevelNumber = PlayerPrefs.GetInt("LevelNumber", 1);
    
    
        // Only an exact 480x320 resolution triggers the down-scaling.
        if(Screen.width == 480 && Screen.height == 320)
        {
            ScaleLayoutGUITextsForSmallScreen();
            ScaleLayoutGUITexturesForSmallScreen();
        }


    	
    	//If cargo arrived
    	if(PlayerPrefs.GetInt("CargoArrived", 0) != 0)
    	{
    		// A delivered cargo earns time, new-best and distance bonuses; a dropped cargo earns
    		// only a reduced distance bonus.
    		GUITextResultsText.text = "Excellent, all cargo was delivered!";
            
            //Time points total
            FinishedTime = PlayerPrefs.GetFloat("FinishedTime", 0.0f);
            //Time points
        	int TimePoints = (int) Mathf.Min(200, 4000/FinishedTime * (1.0f + LevelNumber/10f));
    		// Time bonus example: 40 seconds on level 5 gives 4000/40 * 1.5 = 150. At 20 seconds
    		// it gives 300, which is capped to 200. A stored time of 0 divides to infinity and
    		// also yields 200.
    		GUITextTimePoints.text = "Time: " + FinishedTime.ToString("F2") + "       + " + TimePoints + " coins";
    		
            //New best time points total
    		int NewBestTimePoints = 0;//Total new best time points
    		// A new best time adds a flat 100 coins.
    		if(PlayerPrefs.GetInt("NewBestTime", 0) != 0)
    		{
    			NewBestTimePoints = 100;
    			GUITextNewBestTimePoints.text = "New best time!    + 100 coins";
    		}
    		else
    		{
    			GUITextNewBestTimePoints.text = "New best time    + 0 coins";
    		}
    		
            //Distance with cargo points
    		float DistanceTravelledWithCargo = PlayerPrefs.GetFloat("DistanceTravelledWithCargo", 0.0f);;
    		// Distance is truncated before halving, so 250.7 gives 125; anything from 400 upward
    		// reaches the 200 cap.
    		int DistancePoints = Mathf.Min(200, ((int) DistanceTravelledWithCargo)/2);
    		GUITextDistanceTravelledWithCargoPoints.text = "Distance: " + ((int) DistanceTravelledWithCargo) + "     + " + DistancePoints + " coins";

            //CALCULATE COINS NOW
            int CoinsNow = PlayerPrefs.GetInt("PlayerCoins", 0) + TimePoints + NewBestTimePoints + DistancePoints;
            //Save PlayerCoins (if Player changes the level)
			PlayerPrefs.SetInt("PlayerCoins", CoinsNow);
            //Set text
            GUITextCoinsNow.text = "Coins now:    " + CoinsNow;
    	}
    	else	//Cargo did not arrive
    	{
    		GUITextResultsText.text = "Cargo was dropped!";
    		
    		//Time points total
    		GUITextTimePoints.text = "Time:                 + 0 coins";
    		
    		//New best time points total
    		GUITextNewBestTimePoints.text = "New best time    + 0 coins";
    		
            //Distance with cargo points
    		float DistanceTravelledWithCargo = PlayerPrefs.GetFloat("DistanceTravelledWithCargo", 0.0f);;
    		// When cargo is dropped the distance is quartered instead, so 250 gives 62 and the cap
    		// needs 800.
    		int DistancePoints = Mathf.Min(200, ((int) DistanceTravelledWithCargo)/4);
    		GUITextDistanceTravelledWithCargoPoints.text = "Distance: " + ((int) DistanceTravelledWithCargo) + "     + " + DistancePoints + " coins";
    		
            //CALCULATE COINS NOW
            int CoinsNow = PlayerPrefs.GetInt("PlayerCoins", 0) + DistancePoints;
            //Save PlayerCoins (if Player changes the level)
			PlayerPrefs.SetInt("PlayerCoins", CoinsNow);
            //Set text
            GUITextCoinsNow.text = "Coins now:    " + CoinsNow;
    	}
    	
    	//Because distance is stored in PlayerPrefs --> clear it
    	//Reset PlayerPrefs for new level!
		PlayerPrefs.SetInt("CargoArrived", 0);
    	// Clearing the run stats after awarding coins keeps a later visit with no new run from
    	// paying the same bonuses again.
    	PlayerPrefs.SetFloat("FinishedTime", 0.0f);
    	PlayerPrefs.SetInt("NewBestTime", 0);
    	PlayerPrefs.SetFloat("DistanceTravelledWithCargo", 0.0f);
    	
    }

    public virtual void Update()
    {
        // Each touch is tested against all three buttons, so one finger can hit overlapping
        // buttons in the same frame.
        foreach(Touch user_touch in Input.touches)
        {
    		//SOUND BUTTON
    		if(GUITextureSoundButton.HitTest(user_touch.position))
    		{
    			if(!GUITextureSoundButtonStillPressed)
    			{
    				GUITextureSoundButtonStillPressed = true;
    				ChangeGUITextureSoundButton();
    			}
    		}
    		else if (Input.touchCount == 1)
    		{
    			// The latch resets only when there is a single touch, so a second finger elsewhere
    			// cannot release it while the first still holds the button.
    			GUITextureSoundButtonStillPressed = false;
    		}
    		
    		//CONTINUE BUTTON
    		if(GUITextureContinueButton.HitTest(user_touch.position))
    		{
    			if(!GUITextureContinueButtonStillPressed)
    			{
    				GUITextureContinueButtonStillPressed = true;
    				StartCoroutine(BlinkGUITextureContinueButton());
    			}
    		}
    		else if (Input.touchCount == 1)
    		{
    			GUITextureContinueButtonStillPressed = false;
    		}
    		
    		//RATE BUTTON
    		if(GUITextureRateButton.HitTest(user_touch.position) && user_touch.phase == TouchPhase.Began)
    		{
    			// Acting only on the Began phase opens the store page once per tap, not on every
    			// frame of a hold.
    			PlayerPrefs.SetInt("RateButtonPressed", 1);
    			Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
    		}
        }
        
        // With no fingers down, both latches reset so the next tap registers.
        if(Input.touchCount == 0)
    	{
    		GUITextureSoundButtonStillPressed = false;
    		GUITextureContinueButtonStillPressed = false;
    	}
    }

    public virtual void ChangeGUITextureSoundButton()
    {
		// Sound is toggled only when the value is exactly 1; any other value takes the turn-on
		// branch.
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

    /// <summary>
    /// Shows the pressed texture for 0.2 seconds, restores it, then loads the UpgradeParts scene.
    /// The latch stops a held touch from starting another run of this.
    /// </summary>
    public virtual System.Collections.IEnumerator BlinkGUITextureContinueButton()
    {
    		GUITextureContinueButton.texture = ContinueButtonPressed;
    		yield return new WaitForSeconds(0.2f);
    		GUITextureContinueButton.texture = ContinueButtonNotPressed;
    		
    		
    		Application.LoadLevel("UpgradeParts");
    }

	/// <summary>
	/// Sizes are truncated after scaling, so a font of 30 becomes 19.
	/// </summary>
	public virtual void ScaleLayoutGUITextsForSmallScreen()
	{
		GUITextHeader.fontSize = (int)(GUITextHeader.fontSize * ScaleRatio);
		GUITextResultsText.fontSize = (int)(GUITextResultsText.fontSize * ScaleRatio);
		GUITextTimePoints.fontSize = (int)(GUITextTimePoints.fontSize * ScaleRatio);
		GUITextNewBestTimePoints.fontSize = (int)(GUITextNewBestTimePoints.fontSize * ScaleRatio);
		GUITextDistanceTravelledWithCargoPoints.fontSize = (int)(GUITextDistanceTravelledWithCargoPoints.fontSize * ScaleRatio);
		GUITextCoinsNow.fontSize = (int)(GUITextCoinsNow.fontSize * ScaleRatio);
	}

	/// <summary>
	/// Only width and height are scaled; the inset's x and y offsets keep their values.
	/// </summary>
	public virtual void ScaleLayoutGUITexturesForSmallScreen()
	{
		Rect soundButtonInset = GUITextureSoundButton.pixelInset;
		soundButtonInset.width = soundButtonInset.width * ScaleRatio;
		soundButtonInset.height = soundButtonInset.height * ScaleRatio;
		GUITextureSoundButton.pixelInset = soundButtonInset;
		
		Rect rateButtonInset = GUITextureRateButton.pixelInset;
		rateButtonInset.width = rateButtonInset.width * ScaleRatio;
		rateButtonInset.height = rateButtonInset.height * ScaleRatio;
		GUITextureRateButton.pixelInset = rateButtonInset;
		
		Rect continueButtonInset = GUITextureContinueButton.pixelInset;
		continueButtonInset.width = continueButtonInset.width * ScaleRatio;
		continueButtonInset.height = continueButtonInset.height * ScaleRatio;
		GUITextureContinueButton.pixelInset = continueButtonInset;
	}
}
