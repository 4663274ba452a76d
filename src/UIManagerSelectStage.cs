/*
 * Builds the level select screen. Awake shows the banner and restores the sound state. Start
 * paints each stage's level buttons as unlocked or locked from the saved Succeeded flags, and the
 * per-stage handlers start a level only when it is unlocked. The chosen stage and level are saved
 * in PlayerPrefs, where the results screen reads them back. The other buttons switch scenes,
 * record the rate press or toggle sound.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIManagerSelectStage : MonoBehaviour {

	public Button ButtonSound;
	public Sprite SoundOn;
	public Sprite SoundOff;
	bool SoundIsOn;

	public List<Button> ListOfStage1Buttons;
	public List<Button> ListOfStage2Buttons;
	public List<Button> ListOfStage3Buttons;
	public List<Button> ListOfStage4Buttons;
	public List<Button> ListOfStage5Buttons;
	public List<Button> ListOfStage6Buttons;
	/// <summary>
	/// Index n-1 is the face of level n and the last entry marks a locked button, so the list needs
	/// at least as many sprites as any stage has buttons.
	/// </summary>
	public List<Sprite> ListOfButtonSprites;
	
	
	void Awake(){
		
		//FOR AD BANNER
		AdMobAndroid.hideBanner(false);
		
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
		
		
		int stageNum = 0;
		int levNum = 0;
		
		string btnStatus = null;
		
		
		stageNum = 1;
		levNum = 1;
		
		// Buttons are taken in list order, so the first one is level 1. It always gets sprite 0,
		// and each later button is unlocked only by the flag of the level before it.
		foreach (Button btn in ListOfStage1Buttons) {
			
			if (levNum == 1) {
				
				btn.image.sprite = ListOfButtonSprites [levNum - 1];
				
			}else{
				
				// For the third button of stage 1 this reads Stage1Level2Succeeded; a missing key
				// counts as locked.
				btnStatus = "Stage" + stageNum + "Level" + (levNum - 1) + "Succeeded";
				
				if(PlayerPrefs.GetInt(btnStatus, 0) != 0){
					
					btn.image.sprite = ListOfButtonSprites [levNum - 1];
					
				}else{
					
					btn.image.sprite = ListOfButtonSprites [ListOfButtonSprites.Count - 1];
					
				}//else
				
			}//else
			
			levNum += 1;
			
		}
		
		// Stages 2 to 5 repeat the same rule with their own button lists and their own stage
		// number in the key.
		stageNum = 2;
		levNum = 1;
		
		foreach (Button btn in ListOfStage2Buttons) {
			
			if (levNum == 1) {
				
				btn.image.sprite = ListOfButtonSprites [levNum - 1];
				
			}else{
				
				btnStatus = "Stage" + stageNum + "Level" + (levNum - 1) + "Succeeded";
				
				if(PlayerPrefs.GetInt(btnStatus, 0) != 0){
					
					btn.image.sprite = ListOfButtonSprites [levNum - 1];
					
				}else{
					
					btn.image.sprite = ListOfButtonSprites [ListOfButtonSprites.Count - 1];
					
				}//else
				
			}//else
			
			levNum += 1;
			
		}
		
		stageNum = 3;
		levNum = 1;
		
		foreach (Button btn in ListOfStage3Buttons) {
			
			if (levNum == 1) {
				
				btn.image.sprite = ListOfButtonSprites [levNum - 1];
				
			}else{
				
				btnStatus = "Stage" + stageNum + "Level" + (levNum - 1) + "Succeeded";
				
				if(PlayerPrefs.GetInt(btnStatus, 0) != 0){
					
					btn.image.sprite = ListOfButtonSprites [levNum - 1];
					
				}else{
					
					btn.image.sprite = ListOfButtonSprites [ListOfButtonSprites.Count - 1];
					
				}//else
				
			}//else
			
			levNum += 1;
			
		}
		
		stageNum = 4;
		levNum = 1;
		
		foreach (Button btn in ListOfStage4Buttons) {
			
			if (levNum == 1) {
				
				btn.image.sprite = ListOfButtonSprites [levNum - 1];
				
			}else{
				
				btnStatus = "Stage" + stageNum + "Level" + (levNum - 1) + "Succeeded";
				
				if(PlayerPrefs.GetInt(btnStatus, 0) != 0){
					
					btn.image.sprite = ListOfButtonSprites [levNum - 1];
					
				}else{
					
					btn.image.sprite = ListOfButtonSprites [ListOfButtonSprites.Count - 1];
					
				}//else
				
			}//else
			
			levNum += 1;
			
		}

		stageNum = 5;
		levNum = 1;
		
		foreach (Button btn in ListOfStage5Buttons) {
			
			if (levNum == 1) {
				
				btn.image.sprite = ListOfButtonSprites [levNum - 1];
				
			}else{
				
				btnStatus = "Stage" + stageNum + "Level" + (levNum - 1) + "Succeeded";
				
				if(PlayerPrefs.GetInt(btnStatus, 0) != 0){
					
					btn.image.sprite = ListOfButtonSprites [levNum - 1];
					
				}else{
					
					btn.image.sprite = ListOfButtonSprites [ListOfButtonSprites.Count - 1];
					
				}//else
				
			}//else
			
			levNum += 1;
			
		}
		
		
	}
	
	
	/// <summary>
	/// index is the level number passed by the button. Level 1 always loads, a later level loads
	/// only if the previous one succeeded, and otherwise the press does nothing.
	/// </summary>
	public void ButtonsStage1Manager (int index) {
		
		if (index == 1) {
			
			// Saved for the results screen, which reads both in Start and uses the stage number
			// for Again.
			PlayerPrefs.SetInt ("StageNumber", 1);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage1");
			
			LoadingScreen.Show();
			
		} else if (PlayerPrefs.GetInt ("Stage1Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 1);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage1");
			
			LoadingScreen.Show();
			
		}
		
		
	}//ButtonsStage1Manager()

	
	/// <summary>
	/// Same gate as stage 1, with stage number 2 in the keys and in the scene name.
	/// </summary>
	public void ButtonsStage2Manager(int index){
		
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 2);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage2");
			
			LoadingScreen.Show();
			
		} else if (PlayerPrefs.GetInt ("Stage2Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 2);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage2");
			
			LoadingScreen.Show();
			
		}
		
	}//ButtonsStage2Manager()


	/// <summary>
	/// Same gate, for stage 3.
	/// </summary>
	public void ButtonsStage3Manager(int index){

		
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 3);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage3");
			
			LoadingScreen.Show();
			
		} else if (PlayerPrefs.GetInt ("Stage3Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 3);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage3");
			
			LoadingScreen.Show();
			
		}

	}//ButtonsStage3Manager()

	
	/// <summary>
	/// Same gate, for stage 4.
	/// </summary>
	public void ButtonsStage4Manager(int index){

		
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 4);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage4");
			
			LoadingScreen.Show();
			
		} else if (PlayerPrefs.GetInt ("Stage4Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 4);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage4");
			
			LoadingScreen.Show();
			
		}

		
	}//ButtonsStage4Manager()

	
	/// <summary>
	/// Same gate, for stage 5.
	/// </summary>
	public void ButtonsStage5Manager(int index){
		
		
		
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 5);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage5");
			
			LoadingScreen.Show();
			
		} else if (PlayerPrefs.GetInt ("Stage5Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 5);
			PlayerPrefs.SetInt ("LevelNumber", index);
			
			Application.LoadLevel ("Stage5");
			
			LoadingScreen.Show();
			
		}
		
	}//ButtonsStage5Manager()

	
	
	/// <summary>
	/// Loads the scene listing further stages, without the loading overlay.
	/// </summary>
	public void More() {
		
		Application.LoadLevel ("SelectMoreStages");
		
	} //More()


	/// <summary>
	/// Returns to the upgrade scene, also without the overlay.
	/// </summary>
	public void Back() {
		
		Application.LoadLevel ("UpgradeParts");
		
	} //Back()
	
	/// <summary>
	/// RateButtonPressed also suppresses the rate prompt on the results screen.
	/// </summary>
	public void Rate(){
		
		PlayerPrefs.SetInt("RateButtonPressed", 1);
		Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
		
	}//Rate()
	
	/// <summary>
	/// Toggles and saves SoundOn in the same way as the main menu and results screens.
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
