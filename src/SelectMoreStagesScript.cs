/*
 * Runs a level-select screen for stages 6 to 10. On start it reads per-level completion flags from
 * PlayerPrefs and gives each unlocked level button its level texture; each frame it hit-tests
 * touches against those buttons, stores the chosen stage and level, and loads that stage's scene.
 * A level opens when the key "Stage{S}Level{L}Succeeded" of the level before it is nonzero, and
 * the first level of stages 7 to 10 depends on level 6 of the stage before. Awake colors the texts
 * and restores the sound setting, Start scales the layout for a 480x320 screen and applies
 * unlocks, Update handles touches, and OnGUI draws a loading overlay while LoadingOn is set.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class SelectMoreStagesScript : MonoBehaviour {
	public AudioClip ClickSound;
	public GUIText GUITextHeader;
	public GUIText GUITextStage6;
	public GUIText GUITextStage7;
	public GUIText GUITextStage8;
	public GUIText GUITextStage9;
	public GUIText GUITextStage10;
	/// <summary>
	/// Textures that a level button gets once Start finds that level unlocked; TextureLevelN goes
	/// on the button for level N of every stage.
	/// </summary>
	public Texture TextureLevel1;
	public Texture TextureLevel2;
	public Texture TextureLevel3;
	public Texture TextureLevel4;
	public Texture TextureLevel5;
	public Texture TextureLevel6;
	public Texture TextureLevel7;
	public Texture TextureLock;
	public GUITexture GUITextureStage6Level1;
	public GUITexture GUITextureStage6Level2;
	public GUITexture GUITextureStage6Level3;
	public GUITexture GUITextureStage6Level4;
	public GUITexture GUITextureStage6Level5;
	public GUITexture GUITextureStage6Level6;
	public GUITexture GUITextureStage6Level7;
	public GUITexture GUITextureStage7Level1;
	public GUITexture GUITextureStage7Level2;
	public GUITexture GUITextureStage7Level3;
	public GUITexture GUITextureStage7Level4;
	public GUITexture GUITextureStage7Level5;
	public GUITexture GUITextureStage7Level6;
	public GUITexture GUITextureStage8Level1;
	public GUITexture GUITextureStage8Level2;
	public GUITexture GUITextureStage8Level3;
	public GUITexture GUITextureStage8Level4;
	public GUITexture GUITextureStage8Level5;
	public GUITexture GUITextureStage8Level6;
	public GUITexture GUITextureStage9Level1;
	public GUITexture GUITextureStage9Level2;
	public GUITexture GUITextureStage9Level3;
	public GUITexture GUITextureStage9Level4;
	public GUITexture GUITextureStage9Level5;
	public GUITexture GUITextureStage9Level6;
	public GUITexture GUITextureStage10Level1;
	public GUITexture GUITextureStage10Level2;
	public GUITexture GUITextureStage10Level3;
	public GUITexture GUITextureStage10Level4;
	public GUITexture GUITextureStage10Level5;
	public GUITexture GUITextureStage10Level6;
	public GUITexture GUITextureBackButton;
	public Texture BackButtonNotPressed;
	public Texture BackButtonPressed;
	public GUITexture GUITextureMoreButton;
	public Texture MoreButtonNotPressed;
	public Texture MoreButtonPressed;
	/// <summary>
	/// Per-button latches read and cleared in Update, so one continuous press acts once instead of
	/// on every frame it is held.
	/// </summary>
	private bool GUITextureBackButtonStillPressed;
	private bool GUITextureMoreButtonStillPressed;
	public GUITexture GUITextureSoundButton;
	public Texture SoundOnTexture;
	public Texture SoundOffTexture;
	/// <summary>
	/// In-memory copy of the PlayerPrefs key "SoundOn"; ChangeGUITextureSoundButton writes 1 or 0
	/// to both this field and the key together.
	/// </summary>
	private int SoundOn;
	private bool GUITextureSoundButtonStillPressed;
	/// <summary>
	/// Set right after a level load is requested and cleared by OnGUI once
	/// Application.isLoadingLevel is false; while set, OnGUI draws LoadingScreen.
	/// </summary>
	private bool LoadingOn;
	public Texture LoadingScreen;
	/// <summary>
	/// Awake replaces whatever value the inspector gives this with light grey (0.8, 0.8, 0.8)
	/// before applying it to the texts.
	/// </summary>
	public Color MenuFontColor;
	private int StageNumber;
	/// <summary>
	/// Multiplier used only for the 480x320 layout, on font sizes and button insets; for example a
	/// 40-point font becomes (int)(40 * 0.65) = 26.
	/// </summary>
	public float ScaleRatio = 0.65f;

	/// <summary>
	/// Draws the loading image centered on screen; with a 480-wide screen and a 400-wide texture
	/// the box starts at x = (480 - 400) / 2 = 40.
	/// </summary>
	public virtual void  OnGUI (){
		if (LoadingOn){
			// A lower GUI.depth draws on top, so -10 puts the overlay above other OnGUI drawing
			// with a greater depth.
			GUI.depth = -10;
			GUI.Box (new Rect((Screen.width - LoadingScreen.width)/2,
			                  (Screen.height - LoadingScreen.height)/2,
			                  LoadingScreen.width,
			                  LoadingScreen.height), LoadingScreen);
		}
		// The overlay lasts only while a level load reports as in progress; if no load is underway
		// at this OnGUI call, the flag clears at once.
		if (!Application.isLoadingLevel)
			LoadingOn = false;
	}

	/// <summary>
	/// Runs before Start, so the text colors and sound texture are set before the unlock pass and
	/// before the first touch is handled.
	/// </summary>
	public virtual void Awake (){
		this.MenuFontColor = new Color (0.8f, 0.8f, 0.8f);
		this.GUITextHeader.material.color = this.MenuFontColor;
		this.GUITextStage6.material.color = this.MenuFontColor;
		this.GUITextStage7.material.color = this.MenuFontColor;
		this.GUITextStage8.material.color = this.MenuFontColor;
		this.GUITextStage9.material.color = this.MenuFontColor;
		this.GUITextStage10.material.color = this.MenuFontColor;
		
		// A missing key reads as 1, so sound starts on the first run; any stored nonzero value
		// counts as on here.
		SoundOn = PlayerPrefs.GetInt ("SoundOn", 1);
		if (SoundOn != 0){
			GUITextureSoundButton.texture = SoundOnTexture;
			// The music player is started only when its static instance exists, so this screen
			// still works if no jukebox object is present.
			if (JukeBoxScript.instance != null)
				JukeBoxScript.Play ();
		}
		else{
			GUITextureSoundButton.texture = SoundOffTexture;
		}
	}

	/// <summary>
	/// Sets layout and unlock textures once when the scene starts; progress made while this screen
	/// is open is not picked up until it is loaded again.
	/// </summary>
	public virtual void Start (){
		// Only an exact 480x320 screen is scaled; every other resolution keeps the sizes set in
		// the scene.
		if (Screen.width == 480 && Screen.height == 320) {
			ScaleLayoutGUITextsForSmallScreen();
			ScaleLayoutGUITexturesForSmallScreen();
		}

		// Stage 6 Level 1 opens when Stage 5 Level 7 was completed or when Stage 6 Level 1 itself
		// was completed.
		if (PlayerPrefs.GetInt ("Stage5Level7Succeeded", 0) != 0 || PlayerPrefs.GetInt ("Stage6Level1Succeeded", 0) != 0){
			GUITextureStage6Level1.texture = TextureLevel1;
		}
		if (PlayerPrefs.GetInt ("Stage6Level1Succeeded", 0) != 0){
			GUITextureStage6Level2.texture = TextureLevel2;
		}
		if (PlayerPrefs.GetInt ("Stage6Level2Succeeded", 0) != 0){
			GUITextureStage6Level3.texture = TextureLevel3;
		}
		if (PlayerPrefs.GetInt ("Stage6Level3Succeeded", 0) != 0){
			GUITextureStage6Level4.texture = TextureLevel4;
		}
		if (PlayerPrefs.GetInt ("Stage6Level4Succeeded", 0) != 0){
			GUITextureStage6Level5.texture = TextureLevel5;
		}
		if (PlayerPrefs.GetInt ("Stage6Level5Succeeded", 0) != 0){
			GUITextureStage6Level6.texture = TextureLevel6;
		}
		if (PlayerPrefs.GetInt ("Stage6Level6Succeeded", 0) != 0){
			GUITextureStage6Level7.texture = TextureLevel7;
		}
		
		// Stage 7 begins with the level-6 key of stage 6, the same key that opens Stage 6 Level 7
		// just above.
		if (PlayerPrefs.GetInt ("Stage6Level6Succeeded", 0) != 0){
			GUITextureStage7Level1.texture = TextureLevel1;
		}
		if (PlayerPrefs.GetInt ("Stage7Level1Succeeded", 0) != 0){
			GUITextureStage7Level2.texture = TextureLevel2;
		}
		if (PlayerPrefs.GetInt ("Stage7Level2Succeeded", 0) != 0){
			GUITextureStage7Level3.texture = TextureLevel3;
		}
		if (PlayerPrefs.GetInt ("Stage7Level3Succeeded", 0) != 0){
			GUITextureStage7Level4.texture = TextureLevel4;
		}
		if (PlayerPrefs.GetInt ("Stage7Level4Succeeded", 0) != 0){
			GUITextureStage7Level5.texture = TextureLevel5;
		}
		if (PlayerPrefs.GetInt ("Stage7Level5Succeeded", 0) != 0){
			GUITextureStage7Level6.texture = TextureLevel6;
		}
		
		// Stage 8 Level 1 opens from the last level of stage 7, which has six levels.
		if (PlayerPrefs.GetInt ("Stage7Level6Succeeded", 0) != 0){
			GUITextureStage8Level1.texture = TextureLevel1;
		}
		if (PlayerPrefs.GetInt ("Stage8Level1Succeeded", 0) != 0){
			GUITextureStage8Level2.texture = TextureLevel2;
		}
		if (PlayerPrefs.GetInt ("Stage8Level2Succeeded", 0) != 0){
			GUITextureStage8Level3.texture = TextureLevel3;
		}
		if (PlayerPrefs.GetInt ("Stage8Level3Succeeded", 0) != 0){
			GUITextureStage8Level4.texture = TextureLevel4;
		}
		if (PlayerPrefs.GetInt ("Stage8Level4Succeeded", 0) != 0){
			GUITextureStage8Level5.texture = TextureLevel5;
		}
		if (PlayerPrefs.GetInt ("Stage8Level5Succeeded", 0) != 0){
			GUITextureStage8Level6.texture = TextureLevel6;
		}
		
		// Stage 9 Level 1 opens from Stage 8 Level 6.
		if (PlayerPrefs.GetInt ("Stage8Level6Succeeded", 0) != 0){
			GUITextureStage9Level1.texture = TextureLevel1;
		}
		if (PlayerPrefs.GetInt ("Stage9Level1Succeeded", 0) != 0){
			GUITextureStage9Level2.texture = TextureLevel2;
		}
		if (PlayerPrefs.GetInt ("Stage9Level2Succeeded", 0) != 0){
			GUITextureStage9Level3.texture = TextureLevel3;
		}
		if (PlayerPrefs.GetInt ("Stage9Level3Succeeded", 0) != 0){
			GUITextureStage9Level4.texture = TextureLevel4;
		}
		if (PlayerPrefs.GetInt ("Stage9Level4Succeeded", 0) != 0){
			GUITextureStage9Level5.texture = TextureLevel5;
		}
		if (PlayerPrefs.GetInt ("Stage9Level5Succeeded", 0) != 0){
			GUITextureStage9Level6.texture = TextureLevel6;
		}
		
		// Stage 10 Level 1 opens from Stage 9 Level 6; Stage 10 Level 6 has no later button on
		// this screen.
		if (PlayerPrefs.GetInt ("Stage9Level6Succeeded", 0) != 0){
			GUITextureStage10Level1.texture = TextureLevel1;
		}
		if (PlayerPrefs.GetInt ("Stage10Level1Succeeded", 0) != 0){
			GUITextureStage10Level2.texture = TextureLevel2;
		}
		if (PlayerPrefs.GetInt ("Stage10Level2Succeeded", 0) != 0){
			GUITextureStage10Level3.texture = TextureLevel3;
		}
		if (PlayerPrefs.GetInt ("Stage10Level3Succeeded", 0) != 0){
			GUITextureStage10Level4.texture = TextureLevel4;
		}
		if (PlayerPrefs.GetInt ("Stage10Level4Succeeded", 0) != 0){
			GUITextureStage10Level5.texture = TextureLevel5;
		}
		if (PlayerPrefs.GetInt ("Stage10Level5Succeeded", 0) != 0){
			GUITextureStage10Level6.texture = TextureLevel6;
		}
	}
	
	public virtual void Update (){
		// The StillPressed flags make a held finger toggle sound or start the back blink only
		// once. With several touches, a touch outside a button leaves the flags until all are
		// lifted.
		foreach(Touch touch in Input.touches){
			if (GUITextureSoundButton.HitTest (touch.position)){
				if (!GUITextureSoundButtonStillPressed)
				{
					GUITextureSoundButtonStillPressed = true;
					ChangeGUITextureSoundButton ();
				}
			}
			else if (Input.touchCount == 1){
				GUITextureSoundButtonStillPressed = false;
			}
			
			// Starting the blink coroutine only when the latch was clear means a held press starts
			// one blink and one return to SelectStage.
			if (GUITextureBackButton.HitTest (touch.position)){
				if (!GUITextureBackButtonStillPressed){
					GUITextureBackButtonStillPressed = true;
					StartCoroutine (BlinkGUITextureBackButton());
				}
			}
			else if (Input.touchCount == 1){
				GUITextureBackButtonStillPressed = false;
			}
		
			// Each level button checks again the same key that Start used to unlock it, so tapping
			// a level that is still locked does nothing; the keys here and in Start must be
			// changed together.
			if (GUITextureStage6Level1.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage5Level7Succeeded", 0) != 0 || PlayerPrefs.GetInt ("Stage6Level1Succeeded", 0) != 0){
					// Stage and level numbers go into PlayerPrefs, which persist across the scene
					// load requested on the next line.
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 1);
					// Every level of stage 6 loads the single scene "Stage6"; the level is chosen
					// only by the LevelNumber key.
					Application.LoadLevel ("Stage6");
					// Setting LoadingOn after the load request lets OnGUI show the overlay until
					// the load finishes.
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage6Level2.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level1Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 2);
					Application.LoadLevel ("Stage6");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage6Level3.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level2Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Stage6");
	    			LoadingOn = true;
				}
			}
			if (GUITextureStage6Level4.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level3Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 4);
					Application.LoadLevel ("Stage6");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage6Level5.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level4Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 5);
					Application.LoadLevel ("Stage6");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage6Level6.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level5Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 6);
					Application.LoadLevel ("Stage6");
	    			LoadingOn = true;
				}
			}
			// Stage 6 is the only stage on this screen with a seventh level, gated by
			// Stage6Level6Succeeded.
			if (GUITextureStage6Level7.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level6Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 6);
					PlayerPrefs.SetInt ("LevelNumber", 7);
					Application.LoadLevel ("Stage6");
	    			LoadingOn = true;
				}
			}
			
			// Stage 7 Level 1 is gated by Stage6Level6Succeeded, the same key Start uses to show
			// its texture.
			if (GUITextureStage7Level1.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage6Level6Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 1);
					Application.LoadLevel ("Stage7");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage7Level2.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level1Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 2);
					Application.LoadLevel ("Stage7");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage7Level3.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level2Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Stage7");
	    			LoadingOn = true;
				}
			}
			if (GUITextureStage7Level4.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level3Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 4);
					Application.LoadLevel ("Stage7");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage7Level5.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level4Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 5);
					Application.LoadLevel ("Stage7");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage7Level6.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level5Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 7);
					PlayerPrefs.SetInt ("LevelNumber", 6);
					Application.LoadLevel ("Stage7");
	    			LoadingOn = true;
				}
			}
			
			// Stage 8 Level 1 is gated by Stage7Level6Succeeded, matching the unlock check in
			// Start.
			if (GUITextureStage8Level1.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage7Level6Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 1);
					Application.LoadLevel ("Stage8");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage8Level2.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level1Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 2);
					Application.LoadLevel ("Stage8");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage8Level3.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level2Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Stage8");
	    			LoadingOn = true;
				}
			}
			if (GUITextureStage8Level4.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level3Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 4);
					Application.LoadLevel ("Stage8");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage8Level5.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level4Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 5);
					Application.LoadLevel ("Stage8");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage8Level6.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level5Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 8);
					PlayerPrefs.SetInt ("LevelNumber", 6);
					Application.LoadLevel ("Stage8");
	    			LoadingOn = true;
				}
			}
			
			// Stage 9 Level 1 is gated by Stage8Level6Succeeded, matching the unlock check in
			// Start.
			if (GUITextureStage9Level1.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage8Level6Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 1);
					Application.LoadLevel ("Stage9");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage9Level2.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level1Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 2);
					Application.LoadLevel ("Stage9");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage9Level3.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level2Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Stage9");
	    			LoadingOn = true;
				}
			}
			if (GUITextureStage9Level4.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level3Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 4);
					Application.LoadLevel ("Stage9");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage9Level5.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level4Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 5);
					Application.LoadLevel ("Stage9");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage9Level6.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level5Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 9);
					PlayerPrefs.SetInt ("LevelNumber", 6);
					Application.LoadLevel ("Stage9");
	    			LoadingOn = true;
				}
			}
			
			// Stage 10 Level 1 is gated by Stage9Level6Succeeded, matching the unlock check in
			// Start.
			if (GUITextureStage10Level1.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage9Level6Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 1);
					Application.LoadLevel ("Stage10");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage10Level2.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage10Level1Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 2);
					Application.LoadLevel ("Stage10");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage10Level3.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage10Level2Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 3);
					Application.LoadLevel ("Stage10");
	    			LoadingOn = true;
				}
			}
			if (GUITextureStage10Level4.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage10Level3Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 4);
					Application.LoadLevel ("Stage10");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage10Level5.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage10Level4Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 5);
					Application.LoadLevel ("Stage10");
					LoadingOn = true;
	    		}
			}
			if (GUITextureStage10Level6.HitTest (touch.position)){
				if (PlayerPrefs.GetInt ("Stage10Level5Succeeded", 0) != 0){
					PlayerPrefs.SetInt ("StageNumber", 10);
					PlayerPrefs.SetInt ("LevelNumber", 6);
					Application.LoadLevel ("Stage10");
	    			LoadingOn = true;
				}
			}
		}
		
		// With no fingers down, both latches reset, so the next touch on the sound or back button
		// counts as a new press.
		if (Input.touchCount == 0){
			GUITextureSoundButtonStillPressed = false;
			GUITextureBackButtonStillPressed = false;
		}
	}
	
	/// <summary>
	/// Flips sound between on and off: pauses or plays the jukebox, swaps the button texture, and
	/// saves the choice under "SoundOn" so Awake restores it the next time this screen loads.
	/// </summary>
	public virtual void ChangeGUITextureSoundButton (){
		// Only an exact 1 counts as on here; any other value in SoundOn takes the branch that
		// turns sound on.
		if (SoundOn == 1){
			JukeBoxScript.Pause ();
			GUITextureSoundButton.texture = SoundOffTexture;
			PlayerPrefs.SetInt ("SoundOn", 0);
			SoundOn = 0;
		}
		else{
			JukeBoxScript.Play ();
			GUITextureSoundButton.texture = SoundOnTexture;
			PlayerPrefs.SetInt ("SoundOn", 1);
			SoundOn = 1;
		}
	}
	
	/// <summary>
	/// Gives the back button visible feedback before leaving: shows the pressed texture, waits 0.2
	/// seconds of scaled game time, restores the normal texture, then loads the "SelectStage"
	/// scene.
	/// </summary>
	public virtual IEnumerator BlinkGUITextureBackButton (){
		GUITextureBackButton.texture = BackButtonPressed;
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 this wait would not end and
		// the scene would not change.
		yield return new  WaitForSeconds(0.2f);
		GUITextureBackButton.texture = BackButtonNotPressed;
		Application.LoadLevel ("SelectStage");
	}
	
	/// <summary>
	/// Shrinks each text's font size by ScaleRatio with truncation; 25 * 0.65 = 16.25 becomes 16.
	/// Each call scales the current size again, so it must run once per scene load, as Start does.
	/// </summary>
	public virtual void ScaleLayoutGUITextsForSmallScreen (){
		this.GUITextHeader.fontSize = (int)(this.GUITextHeader.fontSize*ScaleRatio);
		this.GUITextStage6.fontSize = (int)(this.GUITextStage6.fontSize*ScaleRatio);
		this.GUITextStage7.fontSize = (int)(this.GUITextStage7.fontSize*ScaleRatio);
		this.GUITextStage8.fontSize = (int)(this.GUITextStage8.fontSize*ScaleRatio);
		this.GUITextStage9.fontSize = (int)(this.GUITextStage9.fontSize*ScaleRatio);
		this.GUITextStage10.fontSize = (int)(this.GUITextStage10.fontSize*ScaleRatio);
	}
	
	/// <summary>
	/// Shrinks the sound button, every level button of stages 6 to 10, and the back button through
	/// ScalePixelInset; a button missing from this list keeps its full size on the small screen.
	/// </summary>
	public virtual void ScaleLayoutGUITexturesForSmallScreen (){
		ScalePixelInset (GUITextureSoundButton);
		ScalePixelInset (GUITextureStage6Level1);
		ScalePixelInset (GUITextureStage6Level2);
		ScalePixelInset (GUITextureStage6Level3);
		ScalePixelInset (GUITextureStage6Level4);
		ScalePixelInset (GUITextureStage6Level5);
		ScalePixelInset (GUITextureStage6Level6);
		ScalePixelInset (GUITextureStage6Level7);
		
		ScalePixelInset (GUITextureStage7Level1);
		ScalePixelInset (GUITextureStage7Level2);
		ScalePixelInset (GUITextureStage7Level3);
		ScalePixelInset (GUITextureStage7Level4);
		ScalePixelInset (GUITextureStage7Level5);
		ScalePixelInset (GUITextureStage7Level6);
		
		ScalePixelInset (GUITextureStage8Level1);
		ScalePixelInset (GUITextureStage8Level2);
		ScalePixelInset (GUITextureStage8Level3);
		ScalePixelInset (GUITextureStage8Level4);
		ScalePixelInset (GUITextureStage8Level5);
		ScalePixelInset (GUITextureStage8Level6);
		
		ScalePixelInset (GUITextureStage9Level1);
		ScalePixelInset (GUITextureStage9Level2);
		ScalePixelInset (GUITextureStage9Level3);
		ScalePixelInset (GUITextureStage9Level4);
		ScalePixelInset (GUITextureStage9Level5);
		ScalePixelInset (GUITextureStage9Level6);
		
		ScalePixelInset (GUITextureStage10Level1);
		ScalePixelInset (GUITextureStage10Level2);
		ScalePixelInset (GUITextureStage10Level3);
		ScalePixelInset (GUITextureStage10Level4);
		ScalePixelInset (GUITextureStage10Level5);
		ScalePixelInset (GUITextureStage10Level6);
		
		ScalePixelInset (GUITextureBackButton);
	}
	
	/// <summary>
	/// Scales a GUITexture's pixel rectangle in place. pixelInset is a Rect struct, so it is
	/// copied, changed and assigned back; x and y stay the same, so the button shrinks toward its
	/// inset origin, for example 100x50 becomes 65x32.5.
	/// </summary>
	private void ScalePixelInset (GUITexture guiTexture){
		Rect inset = guiTexture.pixelInset;
		inset.width *= ScaleRatio;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height *= ScaleRatio;
		guiTexture.pixelInset = inset;
	}
}
