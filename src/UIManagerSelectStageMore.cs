/*
 * Drives the level-select screen for stages 6 to 10. Awake restores the sound setting saved under
 * SoundOn, and Start skins every level button. The first level of each stage is always open, and a
 * later level opens only once the previous level's StageNLevelMSucceeded flag is nonzero. The
 * ButtonsStageNManager handlers apply that same rule to clicks, write the chosen stage and level
 * to PlayerPrefs and load the stage scene. Sound toggles and saves the music state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class UIManagerSelectStageMore : MonoBehaviour
{
	public Button ButtonSound;
	
	public Sprite SoundOn;
	public Sprite SoundOff;
	/// <summary>
	/// Mirrors the saved SoundOn preference; Sound flips it, so Awake must run first to seed it.
	/// </summary>
	private bool SoundIsOn;
	
	/// <summary>
	/// Buttons are in level order: position 0 is level 1, position 1 is level 2, and so on.
	/// </summary>
	public List<Button> ListOfStage6Buttons;
	public List<Button> ListOfStage7Buttons;
	public List<Button> ListOfStage8Buttons;
	public List<Button> ListOfStage9Buttons;
	public List<Button> ListOfStage10Buttons;
	
	/// <summary>
	/// Entry i is the open image for level i + 1, and the last entry doubles as the locked image,
	/// so the list needs at least as many entries as the longest button list.
	/// </summary>
	public List<Sprite> ListOfButtonSprites;
	
	public void Awake ()
	{
		AdMobAndroid.hideBanner (false);
		//Menu music manager
		if (PlayerPrefs.GetInt ("SoundOn", 1) != 0) {
			
			// A missing SoundOn key reads as 1, so sound starts on for a fresh install.
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play ();
			
		} else {
			
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause ();
			
		}
	}
	
	public void Start ()
	{
		int StageNumber;
		int LevelNumber;
		string PlayerPrefName = null;
		
		// Each stage block repeats one rule. Example for stage 6, third button: LevelNumber 3
		// reads Stage6Level2Succeeded; if it is nonzero the button gets sprite 2, otherwise the
		// last sprite.
		StageNumber = 6;
		LevelNumber = 1;
		foreach (Button button in ListOfStage6Buttons) {
			
			// Level 1 needs no earlier win, so it always shows its open image.
			if (LevelNumber == 1) {
				button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
			} else {
				PlayerPrefName = "Stage" + StageNumber + "Level" + (LevelNumber - 1) + "Succeeded";
				if (PlayerPrefs.GetInt (PlayerPrefName, 0) != 0) {
					
					button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
					
				} else {
					
					button.image.sprite = ListOfButtonSprites [(ListOfButtonSprites.Count - 1)];
					
				}
			}
			// The level number comes from the button's list position, not from anything stored on
			// the button.
			LevelNumber++;
		}
		
		StageNumber = 7;
		LevelNumber = 1;
		foreach (Button button in ListOfStage7Buttons) {
			
			if (LevelNumber == 1) {
				button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
			} else {
				PlayerPrefName = "Stage" + StageNumber + "Level" + (LevelNumber - 1) + "Succeeded";
				if (PlayerPrefs.GetInt (PlayerPrefName, 0) != 0) {
					
					button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
					
				} else {
					
					button.image.sprite = ListOfButtonSprites [(ListOfButtonSprites.Count - 1)];
					
				}
			}
			LevelNumber++;
		}
		
		StageNumber = 8;
		LevelNumber = 1;
		foreach (Button button in ListOfStage8Buttons) {
			
			if (LevelNumber == 1) {
				button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
			} else {
				PlayerPrefName = "Stage" + StageNumber + "Level" + (LevelNumber - 1) + "Succeeded";
				if (PlayerPrefs.GetInt (PlayerPrefName, 0) != 0) {
					
					button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
					
				} else {
					
					button.image.sprite = ListOfButtonSprites [(ListOfButtonSprites.Count - 1)];
					
				}
			}
			LevelNumber++;
		}
		
		StageNumber = 9;
		LevelNumber = 1;
		foreach (Button button in ListOfStage9Buttons) {
			
			if (LevelNumber == 1) {
				button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
			} else {
				PlayerPrefName = "Stage" + StageNumber + "Level" + (LevelNumber - 1) + "Succeeded";
				if (PlayerPrefs.GetInt (PlayerPrefName, 0) != 0) {
					
					button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
					
				} else {
					
					button.image.sprite = ListOfButtonSprites [(ListOfButtonSprites.Count - 1)];
					
				}
			}
			LevelNumber++;
		}
		
		StageNumber = 10;
		LevelNumber = 1;
		foreach (Button button in ListOfStage10Buttons) {
			
			if (LevelNumber == 1) {
				button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
			} else {
				PlayerPrefName = "Stage" + StageNumber + "Level" + (LevelNumber - 1) + "Succeeded";
				if (PlayerPrefs.GetInt (PlayerPrefName, 0) != 0) {
					
					button.image.sprite = ListOfButtonSprites [LevelNumber - 1];
					
				} else {
					
					button.image.sprite = ListOfButtonSprites [(ListOfButtonSprites.Count - 1)];
					
				}
			}
			LevelNumber++;
		}
		
	}
	
	/// <summary>
	/// index is the 1-based level number wired to the button and must match its list position, so
	/// that the click rule agrees with the image set in Start. A click on a locked level does
	/// nothing.
	/// </summary>
	public void ButtonsStage6Manager (int index)
	{
		if (index == 1) {
			
			// StageNumber and LevelNumber are saved before the scene change so the loaded scene
			// can read them from PlayerPrefs.
			PlayerPrefs.SetInt ("StageNumber", 6);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage6");
			// Runs after LoadLevel returns, so the loading screen shows once the change is
			// requested.
			LoadingScreen.Show ();
			
		} else if (PlayerPrefs.GetInt ("Stage6Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 6);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage6");
			LoadingScreen.Show ();
			
		}
	}
	
	/// <summary>
	/// Works like the stage 6 handler, keyed on Stage7Level(index - 1)Succeeded and loading Stage7;
	/// stages 8 to 10 follow the same pattern.
	/// </summary>
	public void ButtonsStage7Manager (int index)
	{
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 7);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage7");
			LoadingScreen.Show ();
			
		} else if (PlayerPrefs.GetInt ("Stage7Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 7);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage7");
			LoadingScreen.Show ();
			
		}
	}
	
	public void ButtonsStage8Manager (int index)
	{
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 8);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage8");
			LoadingScreen.Show ();
			
		} else if (PlayerPrefs.GetInt ("Stage8Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 8);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage8");
			LoadingScreen.Show ();
			
		}
	}
	
	public void ButtonsStage9Manager (int index)
	{
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 9);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage9");
			LoadingScreen.Show ();
			
		} else if (PlayerPrefs.GetInt ("Stage9Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 9);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage9");
			LoadingScreen.Show ();
			
		}
	}
	
	public void ButtonsStage10Manager (int index)
	{
		if (index == 1) {
			
			PlayerPrefs.SetInt ("StageNumber", 10);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage10");
			LoadingScreen.Show ();
			
		} else if (PlayerPrefs.GetInt ("Stage10Level" + (index - 1) + "Succeeded", 0) != 0) {
			
			PlayerPrefs.SetInt ("StageNumber", 10);
			PlayerPrefs.SetInt ("LevelNumber", index);
			Application.LoadLevel ("Stage10");
			LoadingScreen.Show ();
			
		}
	}
	
	public void Back ()
	{
		Application.LoadLevel ("SelectStage");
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
		// Each press flips the state, updates the icon and the music, and saves 0 or 1 under
		// SoundOn, which Awake here and in the upgrade screen reads back.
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
