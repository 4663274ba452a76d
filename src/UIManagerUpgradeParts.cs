/*
 * Runs the upgrade shop for three parts, engine, springs and tires. Each part has a level from 1
 * to 10 stored in PlayerPrefs, alongside the coin total PlayerCoins. Awake shows an interstitial
 * once through a static flag on UIManagerMenuMain, restores sound and sets the cost multipliers
 * per part. Start then fills the coin and part texts. Each buy handler checks the level cap and
 * the price, takes the coins, raises the level and redraws the texts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UIManagerUpgradeParts : MonoBehaviour
{
	public Button ButtonSound;
	
	public Sprite SoundOn;
	public Sprite SoundOff;
	private bool SoundIsOn;
	
	public Text TextCoins1;
	public Text TextCoins2;
	
	public Text TextEngine1;
	public Text TextEngine2;
	public Text TextEngine3;
	public Text TextSprings1;
	public Text TextSprings2;
	public Text TextSprings3;
	public Text TextTires1;
	public Text TextTires2;
	public Text TextTires3;
	
	/// <summary>
	/// The next level costs (current level + 1) times this multiplier; these are set in Awake,
	/// which must run before Start and the buy handlers read them.
	/// </summary>
	private int LevelCostMultiplierEngine;
	private int LevelCostMultiplierSprings;
	private int LevelCostMultiplierTires;
	
	public void Awake ()
	{
		AdMobAndroid.hideBanner (false);
		//Interstitial logic
		if (!UIManagerMenuMain.InterstitialShownInUpgradePartsScript) {
			
			// The static flag is set before the ad is shown, so later visits to this screen in the
			// same run skip it.
			UIManagerMenuMain.InterstitialShownInUpgradePartsScript = true;
			AdMobAndroid.displayInterstital ();
			
		}
		//Menu music manager
		if (PlayerPrefs.GetInt ("SoundOn", 1) != 0) {
			
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play ();
			
		} else {
			
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause ();
			
		}
		
		// Engine, springs and tires cost 200, 150 and 100 per target level.
		LevelCostMultiplierEngine = 200;
		LevelCostMultiplierSprings = 150;
		LevelCostMultiplierTires = 100;
	}
	
	public void Start ()
	{
		
		TextCoins2.text = PlayerPrefs.GetInt ("PlayerCoins", 0).ToString ();
		CreateEngineText ();
		CreateSpringsText ();
		CreateTiresText ();
		
	}
	
	public void Update ()
	{
	}
	
	public void CreateEngineText ()
	{
		
		// A missing key counts as level 1. Example: level 3 shows "level 4, cost 800" (4 × 200);
		// level 10 or above shows the max message.
		int PlayerEngineLevel = PlayerPrefs.GetInt ("PlayerEngineLevel", 1);
		TextEngine1.text = "Engine (level " + PlayerEngineLevel + "/10)";
		if (PlayerEngineLevel >= 10)
			
		TextEngine2.text = "- max engine level!";
		else
			TextEngine2.text = "- level " + (PlayerEngineLevel + 1).ToString () + ", cost " + ((PlayerEngineLevel + 1) * LevelCostMultiplierEngine).ToString ();
	}
	
	public void CreateSpringsText ()
	{
		
		// Same layout as the engine text; at level 3, level 4 costs 4 × 150 = 600.
		int PlayerSpringsLevel = PlayerPrefs.GetInt ("PlayerSpringsLevel", 1);
		TextSprings1.text = "Springs (level " + PlayerSpringsLevel + "/10)";
		if (PlayerSpringsLevel >= 10)
			
		TextSprings2.text = "- max springs level!";
		else
			TextSprings2.text = "- level " + (PlayerSpringsLevel + 1).ToString () + ", cost " + ((PlayerSpringsLevel + 1) * LevelCostMultiplierSprings).ToString ();
	}
	
	public void CreateTiresText ()
	{
		
		// Tires at level 3 cost 4 × 100 = 400 for level 4.
		int PlayerTiresLevel = PlayerPrefs.GetInt ("PlayerTiresLevel", 1);
		TextTires1.text = "Tires (level " + PlayerTiresLevel + "/10)";
		if (PlayerTiresLevel >= 10)
			
		TextTires2.text = "- max tires level!";
		else
			TextTires2.text = "- level " + (PlayerTiresLevel + 1).ToString () + ", cost " + ((PlayerTiresLevel + 1) * LevelCostMultiplierTires).ToString ();
	}
	
	public void ButtonBuyEngine ()
	{
		
		// Buying only happens below the cap of 10; at 10 the status line just reports the max.
		if (PlayerPrefs.GetInt ("PlayerEngineLevel", 1) < 10) {
			
			int UpgradeCost = (PlayerPrefs.GetInt ("PlayerEngineLevel", 1) + 1) * LevelCostMultiplierEngine;
			int PlayerCoins = PlayerPrefs.GetInt ("PlayerCoins", 0);
			
			// Equal coins are enough: 800 coins buys engine level 4 from level 3 and leaves 0.
			if (UpgradeCost <= PlayerCoins) {
				
				int PlayerCoinsMinusUpgradeCoins = (PlayerCoins - UpgradeCost);
				PlayerPrefs.SetInt ("PlayerCoins", PlayerCoinsMinusUpgradeCoins);
				
				int PlayerEngineLevel = PlayerPrefs.GetInt ("PlayerEngineLevel", 1);
				int newPlayerEngineLevel = PlayerEngineLevel + 1;
				if (newPlayerEngineLevel == 11) {
					newPlayerEngineLevel = 10;
					TextEngine3.text = " Max engine level!";
				} else
					TextEngine3.text = " Upgraded!";
				PlayerPrefs.SetInt ("PlayerEngineLevel", newPlayerEngineLevel);
				
				// The texts are redrawn from the stored values, so the next price and the coin
				// total reflect the purchase.
				CreateEngineText ();
				TextCoins2.text = PlayerPrefs.GetInt ("PlayerCoins", 0).ToString ();
				
			} else {
				
				TextEngine3.text = " Not enough coins!";
				
			}
			
		} else {
			TextEngine3.text = " Max engine level!";
		}
	}
	
	/// <summary>
	/// Works like ButtonBuyEngine with the springs key, multiplier and texts.
	/// </summary>
	public void ButtonBuySprings ()
	{
		
		if (PlayerPrefs.GetInt ("PlayerSpringsLevel", 1) < 10) {
			
			int UpgradeCost = (PlayerPrefs.GetInt ("PlayerSpringsLevel", 1) + 1) * LevelCostMultiplierSprings;
			int PlayerCoins = PlayerPrefs.GetInt ("PlayerCoins", 0);
			
			if (UpgradeCost <= PlayerCoins) {
				
				int PlayerCoinsMinusUpgradeCoins = (PlayerCoins - UpgradeCost);
				PlayerPrefs.SetInt ("PlayerCoins", PlayerCoinsMinusUpgradeCoins);
				
				int PlayerSpringsLevel = PlayerPrefs.GetInt ("PlayerSpringsLevel", 1);
				int newPlayerSpringsLevel = PlayerSpringsLevel + 1;
				if (newPlayerSpringsLevel == 11) {
					newPlayerSpringsLevel = 10;
					TextSprings3.text = " Max springs level!";
				} else
					TextSprings3.text = " Upgraded!";
				PlayerPrefs.SetInt ("PlayerSpringsLevel", newPlayerSpringsLevel);
				
				CreateSpringsText ();
				TextCoins2.text = PlayerPrefs.GetInt ("PlayerCoins", 0).ToString ();
				
			} else {
				
				TextSprings3.text = " Not enough coins!";
				
			}
			
		} else {
			TextSprings3.text = " Max springs level!";
		}
	}
	
	/// <summary>
	/// Works like ButtonBuyEngine with the tires key, multiplier and texts.
	/// </summary>
	public void ButtonBuyTires ()
	{
		
		if (PlayerPrefs.GetInt ("PlayerTiresLevel", 1) < 10) {
			
			int UpgradeCost = (PlayerPrefs.GetInt ("PlayerTiresLevel", 1) + 1) * LevelCostMultiplierTires;
			int PlayerCoins = PlayerPrefs.GetInt ("PlayerCoins", 0);
			
			if (UpgradeCost <= PlayerCoins) {
				
				int PlayerCoinsMinusUpgradeCoins = (PlayerCoins - UpgradeCost);
				PlayerPrefs.SetInt ("PlayerCoins", PlayerCoinsMinusUpgradeCoins);
				
				int PlayerTiresLevel = PlayerPrefs.GetInt ("PlayerTiresLevel", 1);
				int newPlayerTiresLevel = PlayerTiresLevel + 1;
				if (newPlayerTiresLevel == 11) {
					newPlayerTiresLevel = 10;
					TextTires3.text = " Max tires level!";
				} else
					TextTires3.text = " Upgraded!";
				PlayerPrefs.SetInt ("PlayerTiresLevel", newPlayerTiresLevel);
				
				CreateTiresText ();
				TextCoins2.text = PlayerPrefs.GetInt ("PlayerCoins", 0).ToString ();
				
			} else {
				
				TextTires3.text = " Not enough coins!";
				
			}
			
		} else {
			TextTires3.text = " Max tires level!";
		}
	}
	
	/// <summary>
	/// Continue goes on to stage selection; Back returns to the main menu.
	/// </summary>
	public void Continue ()
	{
		Application.LoadLevel ("SelectStage");
	}
	
	public void Back ()
	{
		Application.LoadLevel ("MenuMain");
	}
	
	public void Rate ()
	{
		// Records that the rate button was used, then opens the store listing through a market:
		// link.
		PlayerPrefs.SetInt ("RateButtonPressed", 1);
		Application.OpenURL ("market://details?id=com.telnevo.truckchallenge");
	}
	
	public void Sound ()
	{
		// Saves 0 or 1 under SoundOn, the key Awake reads with a default of 1, so the choice
		// carries over to later scene loads and restarts.
		if (SoundIsOn) {
			
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause ();
			PlayerPrefs.SetInt ("SoundOn", 0);
			
		} else if (!SoundIsOn) {
			
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play ();
			PlayerPrefs.SetInt ("SoundOn", 1);
			
		}
	}  
}
