/*
 * Shows the outcome of a finished run. Awake displays the interstitial and the banner, counts
 * visits toward a rate prompt and restores the sound state. Start reads the run values left in
 * PlayerPrefs, turns them into time, best-time and distance coins, adds them to PlayerCoins and
 * then clears the run keys. The buttons replay the same stage, return to upgrades, or handle the
 * rate dialog and the sound toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManagerResults : MonoBehaviour {
	
	public GameObject DialogRate;

	public Button ButtonSound;
	public Sprite SoundOn;
	public Sprite SoundOff;
	bool SoundIsOn;

	public Text TextCoinsNow;
	public Text TextCoinsNowValue;
	public Text TextDistancePoints;
	public Text TextDistancePointsValue;
	public Text TextNewBestTimePoints;
	public Text TextNewBestTimePointsValue;
	public Text TextResults;
	public Text TextTimePoints;
	public Text TextTimePointsValue;
	
	int StageNumber;
	int LevelNumber;
	
	float FinishedTime;
	float NewRecord;

	void Awake(){

		//<Ad banner and Ad interstital>*******>
		AdMobAndroid.displayInterstital ();
		AdMobAndroid.hideBanner (false);
		//</Ad banner and Ad interstital>*******>
		
		if(PlayerPrefs.GetInt("RateButtonPressed", 0) == 0 && PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) < 51){
			
			PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0) + 1);
			
		}//1
		
		if(PlayerPrefs.GetInt("RateButtonPressed", 0) == 0){//2
			
			// The prompt appears on the 25th and the 50th counted visit; after that the count
			// sticks at 51, so the prompt does not come back.
			if (PlayerPrefs.GetInt ("ResultsMenuRatePopUpShownCounter", 0) == 25 || 
			    PlayerPrefs.GetInt ("ResultsMenuRatePopUpShownCounter", 0) == 50) {
				
				DialogRate.SetActive(true);
				
			}
			
		}//2
		
		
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
		
		
		//StageNumber and LevelNumber prefs are set in UIManagerSelectStage
		StageNumber = PlayerPrefs.GetInt("StageNumber", 1);
		LevelNumber = PlayerPrefs.GetInt("LevelNumber", 1);
		
		
		int DistanceTravelledWithCargo = 0;
		int DistancePoints = 0;
		
		
		
		// CargoArrived selects the delivery branch; otherwise the run counts as dropped and earns
		// only reduced distance coins.
		if (PlayerPrefs.GetInt ("CargoArrived", 0) != 0) {
			
			TextResults.text = "All cargo delivered!";
			
			float FinishedTime = PlayerPrefs.GetFloat ("FinishedTime", 0);
			
			// Each level adds a tenth to the multiplier. For example, 40 s on level 3 gives
			// 4000 / 40 × 1.3 = 130, and the result is capped at 200. A zero time gives an infinite
			// quotient, which Min caps at 200.
			int TimePoints = (int)Mathf.Min (200, 4000 / FinishedTime * (1 + (LevelNumber / 10f)));
			
			TextTimePoints.text = "Time: " + FinishedTime.ToString ("F2");
			TextTimePointsValue.text = "+ " + TimePoints;
			
			int NewBestTimePoints = 0;
			
			// A new best time adds a flat 100 coins.
			if (PlayerPrefs.GetInt ("NewBestTime", 0) != 0) {
				
				NewBestTimePoints = 100;
				TextNewBestTimePoints.text = "New best time!";
				TextNewBestTimePointsValue.text = "+ 100";
				
			} else {//(PlayerPrefs.GetInt("NewBestTime", 0) == 0)
				
				TextNewBestTimePoints.text = "New best time";
				TextNewBestTimePointsValue.text = "+ 0";
				
			}
			
			DistanceTravelledWithCargo = (int)PlayerPrefs.GetFloat ("DistanceTravelledWithCargo", 0);
			// Half the distance, capped at 200: 300 travelled gives 150, and 500 gives 200.
			DistancePoints = Mathf.Min (200, DistanceTravelledWithCargo / 2);
			
			TextDistancePoints.text = "Distance: " + DistanceTravelledWithCargo;
			TextDistancePointsValue.text = "+ " + DistancePoints;
			
			
			// Coins from all three sources are added to the saved total and written back before
			// display.
			int PlayerCoins = PlayerPrefs.GetInt ("PlayerCoins", 0) + TimePoints + NewBestTimePoints + DistancePoints;
			
			PlayerPrefs.SetInt ("PlayerCoins", PlayerCoins); 
			TextCoinsNow.text = "Coins now:";
			TextCoinsNowValue.text = PlayerCoins.ToString ();
			
			
			
		} else {////---------------------------------------------------------------------
			
			TextResults.text = "Cargo was dropped!";
			TextTimePoints.text = "Time:";
			TextTimePointsValue.text = "+ 0";
			
			TextNewBestTimePoints.text = "New best time";
			TextNewBestTimePointsValue.text = "+ 0";
			
			DistanceTravelledWithCargo = (int)PlayerPrefs.GetFloat ("DistanceTravelledWithCargo", 0);
			// Dropped cargo earns a quarter of the distance: 300 travelled gives 75, capped at
			// 200.
			DistancePoints = Mathf.Min (200, DistanceTravelledWithCargo / 4);
			
			TextDistancePoints.text = "Distance: ";
			TextDistancePointsValue.text = "+ " + DistancePoints;
			
			
			PlayerPrefs.SetInt ("PlayerCoins", PlayerPrefs.GetInt ("PlayerCoins", 0) + DistancePoints);
			
			
			TextCoinsNow.text = "Coins now:";
			TextCoinsNowValue.text = PlayerPrefs.GetInt ("PlayerCoins", 0).ToString ();
			
		}//else
		
		// Clears the run keys, so a later visit to this screen starts from zeros unless a new run
		// sets them.
		PlayerPrefs.SetInt("CargoDropped", 0);
		PlayerPrefs.SetInt("CargoArrived", 0);
		PlayerPrefs.SetFloat("FinishedTime", 0);
		PlayerPrefs.SetInt("NewBestTime", 0);
		
		PlayerPrefs.SetFloat("DistanceTravelledWithCargo", 0);
		
	}
	
	/// <summary>
	/// Reloads the scene named Stage plus the stored stage number, for example Stage3, behind the
	/// loading overlay.
	/// </summary>
	public void Again () {
		
		LoadingScreen.Show();
		Application.LoadLevel ("Stage" + StageNumber);
		
	} //Again()
	
	
	/// <summary>
	/// Unlike Again, this loads without showing the loading overlay.
	/// </summary>
	public void Continue () {
		
		Application.LoadLevel ("UpgradeParts");
		
	} //Continue()

	
	/// <summary>
	/// Setting RateButtonPressed stops both the visit counter and the prompt in Awake for good.
	/// </summary>
	public void Rate(){
		
		PlayerPrefs.SetInt("RateButtonPressed", 1);
		Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
		DialogRate.SetActive(false);
		
	}//Rate()
	
	//Pop up window button NO THANKS
	public void NotNow(){
		
		DialogRate.SetActive(false);
		
	}//NotNow()
	

	public void RateWindowClose(){
		
		DialogRate.SetActive(false);
		
	}//RateWindowClose()

	
	/// <summary>
	/// The same toggle as in the other menus; it saves SoundOn so that each menu's Awake restores
	/// it.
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
		
		
	}//Sound()
	

}
