/*
 * Runs the stage-and-level selection screen: a grid of five stages by seven levels, plus sound,
 * back and more buttons, all drawn with legacy GUIText and GUITexture components. Awake colours
 * the labels and restores the saved sound setting. Start shrinks the layout on a 480x320 screen,
 * then gives each level button its level texture when the level before it is recorded as succeeded
 * in PlayerPrefs. Update polls touches every frame. A touch toggles sound, starts the back or more
 * button coroutine, or saves the chosen stage and level to PlayerPrefs and loads that stage's
 * scene. The LoadingOn flag, raised by Update and lowered by OnGUI, carries the loading overlay
 * between the two.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every GUI element and texture is an inspector reference; none is found or created in code, so
/// each must be assigned in the scene or its first use in Awake, Start or Update fails with a null
/// reference.
/// </summary>
[System.Serializable]
public class SelectStageScript : MonoBehaviour
{
	public AudioClip ClickSound;
	
	/// <summary>
	/// Label texts, recoloured in Awake and, on a 480x320 screen, shrunk in Start by ScaleRatio.
	/// </summary>
	public GUIText GUITextHeader;
	public GUIText GUITextStage1;
	public GUIText GUITextStage2;
	public GUIText GUITextStage3;
	public GUIText GUITextStage4;
	public GUIText GUITextStage5;
	
	/// <summary>
	/// Unlocked-level pictures: TextureLevelN is put on the level N button of a stage once that
	/// level is open. Level 1 of stage 1 is never assigned in code, so it keeps the texture it has
	/// in the scene.
	/// </summary>
	public Texture TextureLevel1;
	public Texture TextureLevel2;
	public Texture TextureLevel3;
	public Texture TextureLevel4;
	public Texture TextureLevel5;
	public Texture TextureLevel6;
	public Texture TextureLevel7;
	public Texture TextureLock;
	
	/// <summary>
	/// Buttons for stages 1 to 5, levels 1 to 7. Each is hit-tested in Update and resized in
	/// ScaleLayoutGUITexturesForSmallScreen; a locked one keeps its scene texture and ignores
	/// touches.
	/// </summary>
	public GUITexture GUITextureStage1Level1;
	public GUITexture GUITextureStage1Level2;
	public GUITexture GUITextureStage1Level3;
	public GUITexture GUITextureStage1Level4;
	public GUITexture GUITextureStage1Level5;
	public GUITexture GUITextureStage1Level6;
	public GUITexture GUITextureStage1Level7;
	public GUITexture GUITextureStage2Level1;
	public GUITexture GUITextureStage2Level2;
	public GUITexture GUITextureStage2Level3;
	public GUITexture GUITextureStage2Level4;
	public GUITexture GUITextureStage2Level5;
	public GUITexture GUITextureStage2Level6;
	public GUITexture GUITextureStage2Level7;
	public GUITexture GUITextureStage3Level1;
	public GUITexture GUITextureStage3Level2;
	public GUITexture GUITextureStage3Level3;
	public GUITexture GUITextureStage3Level4;
	public GUITexture GUITextureStage3Level5;
	public GUITexture GUITextureStage3Level6;
	public GUITexture GUITextureStage3Level7;
	public GUITexture GUITextureStage4Level1;
	public GUITexture GUITextureStage4Level2;
	public GUITexture GUITextureStage4Level3;
	public GUITexture GUITextureStage4Level4;
	public GUITexture GUITextureStage4Level5;
	public GUITexture GUITextureStage4Level6;
	public GUITexture GUITextureStage4Level7;
	public GUITexture GUITextureStage5Level1;
	public GUITexture GUITextureStage5Level2;
	public GUITexture GUITextureStage5Level3;
	public GUITexture GUITextureStage5Level4;
	public GUITexture GUITextureStage5Level5;
	public GUITexture GUITextureStage5Level6;
	public GUITexture GUITextureStage5Level7;
	
	/// <summary>
	/// Back button and its two textures; a press shows BackButtonPressed briefly and then leaves
	/// for the UpgradeParts scene.
	/// </summary>
	public GUITexture GUITextureBackButton;
	public Texture BackButtonNotPressed;
	public Texture BackButtonPressed;
	
	/// <summary>
	/// More button, same pattern as the back button but leading to the SelectMoreStages scene.
	/// </summary>
	public GUITexture GUITextureMoreButton;
	public Texture MoreButtonNotPressed;
	public Texture MoreButtonPressed;
	
	/// <summary>
	/// Latches for the back and more buttons; all three latches, sound included, are released
	/// together when no touches remain.
	/// </summary>
	private bool GUITextureBackButtonStillPressed = false;
	private bool GUITextureMoreButtonStillPressed = false;

	public GUITexture GUITextureSoundButton;
	public Texture SoundOnTexture;
	public Texture SoundOffTexture;
	/// <summary>
	/// Mirror of the SoundOn PlayerPrefs key, loaded in Awake and kept in step with the pref by
	/// ChangeGUITextureSoundButton.
	/// </summary>
	private int SoundOn = 0;
	private bool GUITextureSoundButtonStillPressed = false;

	/// <summary>
	/// Overwritten with light grey in Awake, so any inspector value is replaced before use.
	/// </summary>
	public Color MenuFontColor;

	/// <summary>
	/// Raised by Update when a level load is requested; read and lowered by OnGUI.
	/// </summary>
	private bool LoadingOn = false;
	/// <summary>
	/// Drawn at its own pixel size, centred, and not scaled by ScaleRatio on small screens.
	/// </summary>
	public Texture LoadingScreen;
	
	private int StageNumber = 0;
	
	/// <summary>
	/// Factor applied once in Start to font sizes and button insets when the screen is exactly
	/// 480x320; 0.65 turns a 40-point font into 26.
	/// </summary>
	public float ScaleRatio = 0.65f;
	
	/// <summary>
	/// Draws the centred loading overlay while LoadingOn is set. The draw comes before the check of
	/// Application.isLoadingLevel, so a flag raised in Update is drawn on at least the next OnGUI
	/// pass before it can be cleared.
	/// </summary>
	public virtual void OnGUI()
	{
		if (LoadingOn)
		{
			// A lower GUI.depth is drawn over higher ones, so -10 puts the overlay above other
			// OnGUI drawing.
			GUI.depth = -10;
			// The position uses integer division of int sizes: a 200x100 texture on a 480x320
			// screen lands at (140, 110), centred, and an odd leftover pixel is dropped.
			GUI.Box (new Rect((Screen.width-LoadingScreen.width)/ 2, 
									   (Screen.height-LoadingScreen.height)/ 2, 
									   				  LoadingScreen.width, 
									  				  LoadingScreen.height), 
									  				  LoadingScreen);
		}
		
		// Once the engine reports no level load in progress, the overlay stays off on later
		// passes.
		if (Application.isLoadingLevel == false)
			LoadingOn = false;
	}
	
	/// <summary>
	/// Runs before Start, so colours and the sound state are set before any progress or layout
	/// work.
	/// </summary>
	public virtual void Awake()
	{
		AdMobAndroid.hideBanner (false);

		MenuFontColor = new Color(0.8f, 0.8f, 0.8f);
		
		// Only colour is changed here; font sizes are scaled later in Start, on small screens
		// only.
		GUITextHeader.material.color = MenuFontColor;
		GUITextStage1.material.color = MenuFontColor;
		GUITextStage2.material.color = MenuFontColor;
		GUITextStage3.material.color = MenuFontColor;
		GUITextStage4.material.color = MenuFontColor;
		GUITextStage5.material.color = MenuFontColor;
		
		// A missing key defaults to 1, so a first run starts with sound on.
		SoundOn = PlayerPrefs.GetInt("SoundOn", 1);
		// Any non-zero stored value counts as on here.
		if (SoundOn != 0)
		{
			GUITextureSoundButton.texture = SoundOnTexture;
			// JukeBoxScript.Play is called only when the jukebox instance exists; with sound off
			// nothing is started or stopped.
			if (JukeBoxScript.instance != null) JukeBoxScript.Play();
		}
		else
		{
			GUITextureSoundButton.texture = SoundOffTexture;
		}
	}

	/// <summary>
	/// Runs once per scene load, after Awake. Layout scaling comes first; then each level button's
	/// texture is replaced with its level picture according to saved progress.
	/// </summary>
	public virtual void Start()
	{
		// Exact match only: a 320x480 screen or any other size keeps the scene layout unchanged.
		// Because the scaling multiplies the current sizes, running it twice would shrink
		// everything by 0.65 again.
		if (Screen.width == 480 && Screen.height == 320)
		{
			// Texts first, then every button, including sound, back and more.
			ScaleLayoutGUITextsForSmallScreen();
			ScaleLayoutGUITexturesForSmallScreen();
		}
		
		//---------------------------------------------
		// Stage 1
		//---------------------------------------------
		if (PlayerPrefs.GetInt("Stage1Level1Succeeded", 0) != 0)
			GUITextureStage1Level2.texture = TextureLevel2;
		
		// Progress keys are StageXLevelNSucceeded. A non-zero value for level N of a stage opens
		// level N+1 of the same stage. For example, Stage1Level2Succeeded = 1 puts TextureLevel3
		// on GUITextureStage1Level3. A missing key reads as 0 and leaves the button locked.
		if (PlayerPrefs.GetInt("Stage1Level2Succeeded", 0) != 0)
			GUITextureStage1Level3.texture = TextureLevel3;
		
		if (PlayerPrefs.GetInt("Stage1Level3Succeeded", 0) != 0)
			GUITextureStage1Level4.texture = TextureLevel4;
		
		if (PlayerPrefs.GetInt("Stage1Level4Succeeded", 0) != 0)
			GUITextureStage1Level5.texture = TextureLevel5;
		
		if (PlayerPrefs.GetInt("Stage1Level5Succeeded", 0) != 0)
			GUITextureStage1Level6.texture = TextureLevel6;
		
		if (PlayerPrefs.GetInt("Stage1Level6Succeeded", 0) != 0)
			GUITextureStage1Level7.texture = TextureLevel7;
		
		
		//---------------------------------------------
		// Stage 2
		//---------------------------------------------
		if (PlayerPrefs.GetInt("Stage1Level7Succeeded", 0) != 0 ||
			PlayerPrefs.GetInt("Stage2Level1Succeeded", 0) != 0)
			GUITextureStage2Level1.texture = TextureLevel1;
		
		// Level 1 of stages 2 to 5, set just above each block, opens when level 7 of the previous
		// stage has succeeded or when that level 1 has its own success recorded. So
		// Stage1Level7Succeeded = 1 shows TextureLevel1 on GUITextureStage2Level1. Levels 2 to 7
		// follow the stage 1 rule.
		if (PlayerPrefs.GetInt("Stage2Level1Succeeded", 0) != 0)
			GUITextureStage2Level2.texture = TextureLevel2;
		
		if (PlayerPrefs.GetInt("Stage2Level2Succeeded", 0) != 0)
			GUITextureStage2Level3.texture = TextureLevel3;
		
		if (PlayerPrefs.GetInt("Stage2Level3Succeeded", 0) != 0)
			GUITextureStage2Level4.texture = TextureLevel4;
		
		if (PlayerPrefs.GetInt("Stage2Level4Succeeded", 0) != 0)
			GUITextureStage2Level5.texture = TextureLevel5;
		
		if (PlayerPrefs.GetInt("Stage2Level5Succeeded", 0) != 0)
			GUITextureStage2Level6.texture = TextureLevel6;
		
		if (PlayerPrefs.GetInt("Stage2Level6Succeeded", 0) != 0)
			GUITextureStage2Level7.texture = TextureLevel7;
		
		
		//---------------------------------------------
		// Stage 3
		//---------------------------------------------
		if (PlayerPrefs.GetInt("Stage2Level7Succeeded", 0) != 0 ||
			PlayerPrefs.GetInt("Stage3Level1Succeeded", 0) != 0)
			GUITextureStage3Level1.texture = TextureLevel1;
		
		// Stage 3 repeats the rule with its own Stage3LevelNSucceeded keys, each opening the next
		// button.
		if (PlayerPrefs.GetInt("Stage3Level1Succeeded", 0) != 0)
			GUITextureStage3Level2.texture = TextureLevel2;
		
		if (PlayerPrefs.GetInt("Stage3Level2Succeeded", 0) != 0)
			GUITextureStage3Level3.texture = TextureLevel3;
		
		if (PlayerPrefs.GetInt("Stage3Level3Succeeded", 0) != 0)
			GUITextureStage3Level4.texture = TextureLevel4;
		
		if (PlayerPrefs.GetInt("Stage3Level4Succeeded", 0) != 0)
			GUITextureStage3Level5.texture = TextureLevel5;
		
		if (PlayerPrefs.GetInt("Stage3Level5Succeeded", 0) != 0)
			GUITextureStage3Level6.texture = TextureLevel6;
		
		if (PlayerPrefs.GetInt("Stage3Level6Succeeded", 0) != 0)
			GUITextureStage3Level7.texture = TextureLevel7;
		
		
		//---------------------------------------------
		// Stage 4
		//---------------------------------------------
		if (PlayerPrefs.GetInt("Stage3Level7Succeeded", 0) != 0 ||
			PlayerPrefs.GetInt("Stage4Level1Succeeded", 0) != 0)
			GUITextureStage4Level1.texture = TextureLevel1;
		
		if (PlayerPrefs.GetInt("Stage4Level1Succeeded", 0) != 0)
			GUITextureStage4Level2.texture = TextureLevel2;
		
		if (PlayerPrefs.GetInt("Stage4Level2Succeeded", 0) != 0)
			GUITextureStage4Level3.texture = TextureLevel3;
		
		if (PlayerPrefs.GetInt("Stage4Level3Succeeded", 0) != 0)
			GUITextureStage4Level4.texture = TextureLevel4;
		
		if (PlayerPrefs.GetInt("Stage4Level4Succeeded", 0) != 0)
			GUITextureStage4Level5.texture = TextureLevel5;
		
		if (PlayerPrefs.GetInt("Stage4Level5Succeeded", 0) != 0)
			GUITextureStage4Level6.texture = TextureLevel6;
		
		if (PlayerPrefs.GetInt("Stage4Level6Succeeded", 0) != 0)
			GUITextureStage4Level7.texture = TextureLevel7;
		
		
		//---------------------------------------------
		// Stage 5
		//---------------------------------------------
		if (PlayerPrefs.GetInt("Stage4Level7Succeeded", 0) != 0 ||
			PlayerPrefs.GetInt("Stage5Level1Succeeded", 0) != 0)
			GUITextureStage5Level1.texture = TextureLevel1;
		
		// As in every stage, a button only ever gains its level texture here; nothing in Start
		// sets it back to a locked look if a key is later cleared.
		if (PlayerPrefs.GetInt("Stage5Level1Succeeded", 0) != 0)
			GUITextureStage5Level2.texture = TextureLevel2;
		
		if (PlayerPrefs.GetInt("Stage5Level2Succeeded", 0) != 0)
			GUITextureStage5Level3.texture = TextureLevel3;
		
		if (PlayerPrefs.GetInt("Stage5Level3Succeeded", 0) != 0)
			GUITextureStage5Level4.texture = TextureLevel4;
		
		if (PlayerPrefs.GetInt("Stage5Level4Succeeded", 0) != 0)
			GUITextureStage5Level5.texture = TextureLevel5;
		
		if (PlayerPrefs.GetInt("Stage5Level5Succeeded", 0) != 0)
			GUITextureStage5Level6.texture = TextureLevel6;
		
		if (PlayerPrefs.GetInt("Stage5Level6Succeeded", 0) != 0)
			GUITextureStage5Level7.texture = TextureLevel7;
	}
	
	/// <summary>
	/// Level buttons have no press latch: every frame a touch rests on an unlocked one repeats the
	/// pref writes and the load request, until the new scene replaces this one.
	/// </summary>
	public virtual void Update()
	{
		// Each touch is tested against every button independently, so two fingers can trigger two
		// buttons in one frame.
		foreach(Touch touch in Input.touches)
		{
			// The StillPressed flags turn a held touch into a single press. The action fires on
			// the first frame the touch is over the button and not again until a lone touch leaves
			// it or all touches end.
			if (GUITextureSoundButton.HitTest(touch.position) == true)
			{
				// The flag check keeps the toggle from flipping sound on and off every frame while
				// a finger rests on it.
				if (GUITextureSoundButtonStillPressed == false)
				{
					GUITextureSoundButtonStillPressed = true;
					ChangeGUITextureSoundButton();
				}
			}
			else if (Input.touchCount == 1)
			{
				// Only a single-touch frame clears the flag; with two fingers down, a second
				// finger elsewhere does not release a finger still held on the button.
				GUITextureSoundButtonStillPressed = false;
			}
			// Back and more use the same latch, but their action runs as a coroutine that delays
			// the scene change by 0.2 seconds.
			if (GUITextureBackButton.HitTest(touch.position) == true)
			{
				if (GUITextureBackButtonStillPressed == false)
				{
					GUITextureBackButtonStillPressed = true;
					// The coroutine is started by its method name as a string, so renaming
					// BlinkGUITextureBackButton needs this string changed too.
					StartCoroutine("BlinkGUITextureBackButton");
				}
			}
			else if (Input.touchCount == 1)
			{
				GUITextureBackButtonStillPressed = false;
			}
			if (GUITextureMoreButton.HitTest(touch.position) == true)
			{
				if (GUITextureMoreButtonStillPressed == false)
				{
					GUITextureMoreButtonStillPressed = true;
					StartCoroutine("BlinkGUITextureMoreButton");
				}
			}
			else if (Input.touchCount == 1)
			{
				GUITextureMoreButtonStillPressed = false;
			}
			
			
			//---------------------------------------------
			// Stage 1
			//---------------------------------------------
			if (GUITextureStage1Level1.HitTest(touch.position) == true)
			{
				// StageNumber and LevelNumber are saved before the load is requested, so they
				// already hold this choice when the Stage1 scene starts.
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 1);
			
				// The scene switch is not immediate: the rest of this loop, the latch reset below
				// and OnGUI still run this frame.
				Application.LoadLevel("Stage1");
			
				// Raised after the request so OnGUI draws the loading overlay until the load
				// finishes.
				LoadingOn = true;
			}
			
			// Each later level tests the same progress key that Start used for its texture, so
			// only a button showing its level picture reacts; a locked one ignores touches.
			if (GUITextureStage1Level2.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level1Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 2);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage1Level3.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level2Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 3);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage1Level4.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level3Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 4);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage1Level5.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level4Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 5);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage1Level6.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level5Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 6);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage1Level7.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage1Level6Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 1);
				PlayerPrefs.SetInt("LevelNumber", 7);
			
				Application.LoadLevel("Stage1");
			
				LoadingOn = true;
			}
			
			
			//---------------------------------------------
			// Stage 2
			//---------------------------------------------
			if (GUITextureStage2Level1.HitTest(touch.position) == true)
			if (PlayerPrefs.GetInt("Stage1Level7Succeeded", 0) != 0 ||
				PlayerPrefs.GetInt("Stage2Level1Succeeded", 0) != 0)
			{
				// The hit test and the progress check are two nested ifs, which together act like
				// the && used for the other levels: both must hold before Stage2 level 1 loads.
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 1);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			
			// From level 2 onward, stage 2 repeats the stage 1 pattern with StageNumber 2 and the
			// Stage2 scene.
			if (GUITextureStage2Level2.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level1Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 2);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage2Level3.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level2Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 3);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage2Level4.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level3Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 4);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage2Level5.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level4Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 5);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage2Level6.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level5Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 6);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage2Level7.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage2Level6Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 2);
				PlayerPrefs.SetInt("LevelNumber", 7);
			
				Application.LoadLevel("Stage2");
			
				LoadingOn = true;
			}
			
			//---------------------------------------------
			// Stage 3
			//---------------------------------------------
			if (GUITextureStage3Level1.HitTest(touch.position) == true)
			if (PlayerPrefs.GetInt("Stage2Level7Succeeded", 0) != 0 ||
				PlayerPrefs.GetInt("Stage3Level1Succeeded", 0) != 0)
			{
				// Stage 3 level 1 opens from Stage2Level7Succeeded or from its own success key,
				// matching the test in Start.
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 1);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level2.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level1Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 2);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level3.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level2Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 3);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level4.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level3Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 4);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level5.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level4Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 5);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level6.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level5Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 6);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage3Level7.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage3Level6Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 3);
				PlayerPrefs.SetInt("LevelNumber", 7);
			
				Application.LoadLevel("Stage3");
			
				LoadingOn = true;
			}
			
			
			//---------------------------------------------
			// Stage 4
			//---------------------------------------------
			if (GUITextureStage4Level1.HitTest(touch.position) == true)
			if (PlayerPrefs.GetInt("Stage3Level7Succeeded", 0) != 0 ||
				PlayerPrefs.GetInt("Stage4Level1Succeeded", 0) != 0)
			{
				// Stage 4 uses the same gates, with stage 3's level 7 as the entry key, and loads
				// Stage4.
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 1);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level2.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level1Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 2);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level3.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level2Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 3);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level4.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level3Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 4);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level5.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level4Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 5);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level6.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level5Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 6);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage4Level7.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage4Level6Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 4);
				PlayerPrefs.SetInt("LevelNumber", 7);
			
				Application.LoadLevel("Stage4");
			
				LoadingOn = true;
			}
			
			
			//---------------------------------------------
			// Stage 5
			//---------------------------------------------
			if (GUITextureStage5Level1.HitTest(touch.position) == true)
			if (PlayerPrefs.GetInt("Stage4Level7Succeeded", 0) != 0 ||
				PlayerPrefs.GetInt("Stage5Level1Succeeded", 0) != 0)
			{
				// Stage 5 is the last stage on this screen; its entry gate reads
				// Stage4Level7Succeeded, and no check in this class reads Stage5Level7Succeeded.
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 1);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level2.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level1Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 2);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level3.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level2Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 3);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level4.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level3Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 4);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level5.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level4Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 5);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level6.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level5Succeeded", 0) != 0)
			{
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 6);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
			
			if (GUITextureStage5Level7.HitTest(touch.position) == true &&
				PlayerPrefs.GetInt("Stage5Level6Succeeded", 0) != 0)
			{
				// The scene name and StageNumber must agree: each stage block writes its own
				// number and loads the matching StageN scene.
				PlayerPrefs.SetInt("StageNumber", 5);
				PlayerPrefs.SetInt("LevelNumber", 7);
			
				Application.LoadLevel("Stage5");
			
				LoadingOn = true;
			}
		}
		
		// With no touches at all, every latch is released, so the next touch on any of the three
		// buttons fires again.
		if (Input.touchCount == 0)
		{
			GUITextureSoundButtonStillPressed = false;
			GUITextureBackButtonStillPressed = false;
			GUITextureMoreButtonStillPressed = false;
		}
	}
	
	/// <summary>
	/// Flips sound between on and off, keeping the button texture, the SoundOn pref and the SoundOn
	/// field in step.
	/// </summary>
	public virtual void ChangeGUITextureSoundButton()
	{
		// Only the exact value 1 counts as on here, so repeated toggles alternate the stored value
		// between 0 and 1.
		if (SoundOn == 1)
		{
			// Music is paused or resumed through the static JukeBoxScript calls before the texture
			// and pref change.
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
	/// Shows the pressed texture, waits 0.2 seconds, restores the normal texture and then requests
	/// the UpgradeParts scene. The latch in Update keeps a held touch from starting it twice.
	/// </summary>
	public virtual IEnumerator BlinkGUITextureBackButton() {
		GUITextureBackButton.texture = BackButtonPressed;
		// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the wait never ends.
		yield return new WaitForSeconds(0.2f);
		GUITextureBackButton.texture = BackButtonNotPressed;
		// The load is requested only after the blink, so the pressed texture is visible for the
		// whole delay.
		Application.LoadLevel("UpgradeParts");
	}
	
	/// <summary>
	/// Same blink and delay as the back button, then requests the SelectMoreStages scene.
	/// </summary>
	public virtual IEnumerator BlinkGUITextureMoreButton() {
		GUITextureMoreButton.texture = MoreButtonPressed;
		yield return new WaitForSeconds(0.2f);
		GUITextureMoreButton.texture = MoreButtonNotPressed;
		Application.LoadLevel("SelectMoreStages");
	}
	
	/// <summary>
	/// Shrinks the header and the five stage labels by ScaleRatio. The cast truncates: 30 * 0.65 =
	/// 19.5 becomes 19, and a font size of 0 stays 0.
	/// </summary>
	public virtual void ScaleLayoutGUITextsForSmallScreen()
	{
		// With the ratio at 0.65, a 24-point header becomes 15, since 15.6 is truncated.
		GUITextHeader.fontSize = (int)(GUITextHeader.fontSize * ScaleRatio);
		GUITextStage1.fontSize = (int)(GUITextStage1.fontSize * ScaleRatio);
		GUITextStage2.fontSize = (int)(GUITextStage2.fontSize * ScaleRatio);
		GUITextStage3.fontSize = (int)(GUITextStage3.fontSize * ScaleRatio);
		GUITextStage4.fontSize = (int)(GUITextStage4.fontSize * ScaleRatio);
		GUITextStage5.fontSize = (int)(GUITextStage5.fontSize * ScaleRatio);
	}
	
	/// <summary>
	/// Scales the width and height of each button's pixelInset by ScaleRatio and leaves x and y
	/// unchanged; every block below follows the sound button's pattern. A 100x80 inset becomes
	/// 65x52 at the same offset.
	/// </summary>
	public virtual void ScaleLayoutGUITexturesForSmallScreen()
	{
		float width;
		float height;
		Rect inset;
		
		//------------------------------------------------------------------------------
		// GUITextureSoundButton
		//------------------------------------------------------------------------------
		width  = GUITextureSoundButton.pixelInset.width * ScaleRatio;
		// Both sizes are read before either is written, so the height comes from the original
		// inset.
		height = GUITextureSoundButton.pixelInset.height * ScaleRatio;
		
		// Rect is a struct, so pixelInset returns a copy; the copy is changed and assigned back,
		// because writing GUITextureSoundButton.pixelInset.width directly does not compile.
		inset = GUITextureSoundButton.pixelInset;
		inset.width = width;
		GUITextureSoundButton.pixelInset = inset;
		// The inset is read again after the width write, so the height change starts from the
		// stored rectangle that already has the new width.
		inset = GUITextureSoundButton.pixelInset;
		inset.height = height;
		GUITextureSoundButton.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level1
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level1.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level1.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level1.pixelInset;
		inset.width = width;
		GUITextureStage1Level1.pixelInset = inset;
		inset = GUITextureStage1Level1.pixelInset;
		inset.height = height;
		GUITextureStage1Level1.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level2
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level2.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level2.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level2.pixelInset;
		inset.width = width;
		GUITextureStage1Level2.pixelInset = inset;
		inset = GUITextureStage1Level2.pixelInset;
		inset.height = height;
		GUITextureStage1Level2.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level3
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level3.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level3.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level3.pixelInset;
		inset.width = width;
		GUITextureStage1Level3.pixelInset = inset;
		inset = GUITextureStage1Level3.pixelInset;
		inset.height = height;
		GUITextureStage1Level3.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level4
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level4.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level4.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level4.pixelInset;
		inset.width = width;
		GUITextureStage1Level4.pixelInset = inset;
		inset = GUITextureStage1Level4.pixelInset;
		inset.height = height;
		GUITextureStage1Level4.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level5
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level5.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level5.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level5.pixelInset;
		inset.width = width;
		GUITextureStage1Level5.pixelInset = inset;
		inset = GUITextureStage1Level5.pixelInset;
		inset.height = height;
		GUITextureStage1Level5.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level6
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level6.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level6.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level6.pixelInset;
		inset.width = width;
		GUITextureStage1Level6.pixelInset = inset;
		inset = GUITextureStage1Level6.pixelInset;
		inset.height = height;
		GUITextureStage1Level6.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage1Level7
		//------------------------------------------------------------------------------
		width  = GUITextureStage1Level7.pixelInset.width * ScaleRatio;
		height = GUITextureStage1Level7.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage1Level7.pixelInset;
		inset.width = width;
		GUITextureStage1Level7.pixelInset = inset;
		inset = GUITextureStage1Level7.pixelInset;
		inset.height = height;
		GUITextureStage1Level7.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level1
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level1.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level1.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level1.pixelInset;
		inset.width = width;
		GUITextureStage2Level1.pixelInset = inset;
		inset = GUITextureStage2Level1.pixelInset;
		inset.height = height;
		GUITextureStage2Level1.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level2
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level2.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level2.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level2.pixelInset;
		inset.width = width;
		GUITextureStage2Level2.pixelInset = inset;
		inset = GUITextureStage2Level2.pixelInset;
		inset.height = height;
		GUITextureStage2Level2.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level3
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level3.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level3.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level3.pixelInset;
		inset.width = width;
		GUITextureStage2Level3.pixelInset = inset;
		inset = GUITextureStage2Level3.pixelInset;
		inset.height = height;
		GUITextureStage2Level3.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level4
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level4.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level4.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level4.pixelInset;
		inset.width = width;
		GUITextureStage2Level4.pixelInset = inset;
		inset = GUITextureStage2Level4.pixelInset;
		inset.height = height;
		GUITextureStage2Level4.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level5
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level5.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level5.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level5.pixelInset;
		inset.width = width;
		GUITextureStage2Level5.pixelInset = inset;
		inset = GUITextureStage2Level5.pixelInset;
		inset.height = height;
		GUITextureStage2Level5.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level6
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level6.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level6.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level6.pixelInset;
		inset.width = width;
		GUITextureStage2Level6.pixelInset = inset;
		inset = GUITextureStage2Level6.pixelInset;
		inset.height = height;
		GUITextureStage2Level6.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage2Level7
		//------------------------------------------------------------------------------
		width  = GUITextureStage2Level7.pixelInset.width * ScaleRatio;
		height = GUITextureStage2Level7.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage2Level7.pixelInset;
		inset.width = width;
		GUITextureStage2Level7.pixelInset = inset;
		inset = GUITextureStage2Level7.pixelInset;
		inset.height = height;
		GUITextureStage2Level7.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level1
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level1.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level1.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level1.pixelInset;
		inset.width = width;
		GUITextureStage3Level1.pixelInset = inset;
		inset = GUITextureStage3Level1.pixelInset;
		inset.height = height;
		GUITextureStage3Level1.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level2
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level2.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level2.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level2.pixelInset;
		inset.width = width;
		GUITextureStage3Level2.pixelInset = inset;
		inset = GUITextureStage3Level2.pixelInset;
		inset.height = height;
		GUITextureStage3Level2.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level3
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level3.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level3.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level3.pixelInset;
		inset.width = width;
		GUITextureStage3Level3.pixelInset = inset;
		inset = GUITextureStage3Level3.pixelInset;
		inset.height = height;
		GUITextureStage3Level3.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level4
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level4.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level4.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level4.pixelInset;
		inset.width = width;
		GUITextureStage3Level4.pixelInset = inset;
		inset = GUITextureStage3Level4.pixelInset;
		inset.height = height;
		GUITextureStage3Level4.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level5
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level5.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level5.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level5.pixelInset;
		inset.width = width;
		GUITextureStage3Level5.pixelInset = inset;
		inset = GUITextureStage3Level5.pixelInset;
		inset.height = height;
		GUITextureStage3Level5.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level6
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level6.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level6.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level6.pixelInset;
		inset.width = width;
		GUITextureStage3Level6.pixelInset = inset;
		inset = GUITextureStage3Level6.pixelInset;
		inset.height = height;
		GUITextureStage3Level6.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage3Level7
		//------------------------------------------------------------------------------
		width  = GUITextureStage3Level7.pixelInset.width * ScaleRatio;
		height = GUITextureStage3Level7.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage3Level7.pixelInset;
		inset.width = width;
		GUITextureStage3Level7.pixelInset = inset;
		inset = GUITextureStage3Level7.pixelInset;
		inset.height = height;
		GUITextureStage3Level7.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level1
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level1.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level1.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level1.pixelInset;
		inset.width = width;
		GUITextureStage4Level1.pixelInset = inset;
		inset = GUITextureStage4Level1.pixelInset;
		inset.height = height;
		GUITextureStage4Level1.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level2
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level2.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level2.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level2.pixelInset;
		inset.width = width;
		GUITextureStage4Level2.pixelInset = inset;
		inset = GUITextureStage4Level2.pixelInset;
		inset.height = height;
		GUITextureStage4Level2.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level3
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level3.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level3.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level3.pixelInset;
		inset.width = width;
		GUITextureStage4Level3.pixelInset = inset;
		inset = GUITextureStage4Level3.pixelInset;
		inset.height = height;
		GUITextureStage4Level3.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level4
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level4.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level4.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level4.pixelInset;
		inset.width = width;
		GUITextureStage4Level4.pixelInset = inset;
		inset = GUITextureStage4Level4.pixelInset;
		inset.height = height;
		GUITextureStage4Level4.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level5
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level5.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level5.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level5.pixelInset;
		inset.width = width;
		GUITextureStage4Level5.pixelInset = inset;
		inset = GUITextureStage4Level5.pixelInset;
		inset.height = height;
		GUITextureStage4Level5.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level6
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level6.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level6.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level6.pixelInset;
		inset.width = width;
		GUITextureStage4Level6.pixelInset = inset;
		inset = GUITextureStage4Level6.pixelInset;
		inset.height = height;
		GUITextureStage4Level6.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage4Level7
		//------------------------------------------------------------------------------
		width  = GUITextureStage4Level7.pixelInset.width * ScaleRatio;
		height = GUITextureStage4Level7.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage4Level7.pixelInset;
		inset.width = width;
		GUITextureStage4Level7.pixelInset = inset;
		inset = GUITextureStage4Level7.pixelInset;
		inset.height = height;
		GUITextureStage4Level7.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level1
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level1.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level1.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level1.pixelInset;
		inset.width = width;
		GUITextureStage5Level1.pixelInset = inset;
		inset = GUITextureStage5Level1.pixelInset;
		inset.height = height;
		GUITextureStage5Level1.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level2
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level2.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level2.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level2.pixelInset;
		inset.width = width;
		GUITextureStage5Level2.pixelInset = inset;
		inset = GUITextureStage5Level2.pixelInset;
		inset.height = height;
		GUITextureStage5Level2.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level3
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level3.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level3.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level3.pixelInset;
		inset.width = width;
		GUITextureStage5Level3.pixelInset = inset;
		inset = GUITextureStage5Level3.pixelInset;
		inset.height = height;
		GUITextureStage5Level3.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level4
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level4.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level4.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level4.pixelInset;
		inset.width = width;
		GUITextureStage5Level4.pixelInset = inset;
		inset = GUITextureStage5Level4.pixelInset;
		inset.height = height;
		GUITextureStage5Level4.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level5
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level5.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level5.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level5.pixelInset;
		inset.width = width;
		GUITextureStage5Level5.pixelInset = inset;
		inset = GUITextureStage5Level5.pixelInset;
		inset.height = height;
		GUITextureStage5Level5.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level6
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level6.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level6.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level6.pixelInset;
		inset.width = width;
		GUITextureStage5Level6.pixelInset = inset;
		inset = GUITextureStage5Level6.pixelInset;
		inset.height = height;
		GUITextureStage5Level6.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureStage5Level7
		//------------------------------------------------------------------------------
		width  = GUITextureStage5Level7.pixelInset.width * ScaleRatio;
		height = GUITextureStage5Level7.pixelInset.height * ScaleRatio;
		
		inset = GUITextureStage5Level7.pixelInset;
		inset.width = width;
		GUITextureStage5Level7.pixelInset = inset;
		inset = GUITextureStage5Level7.pixelInset;
		inset.height = height;
		GUITextureStage5Level7.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureBackButton
		//------------------------------------------------------------------------------
		width  = GUITextureBackButton.pixelInset.width * ScaleRatio;
		// The back and more buttons are scaled like the level buttons, so the area their HitTest
		// checks in Update shrinks along with their drawn size.
		height = GUITextureBackButton.pixelInset.height * ScaleRatio;
		
		inset = GUITextureBackButton.pixelInset;
		inset.width = width;
		GUITextureBackButton.pixelInset = inset;
		inset = GUITextureBackButton.pixelInset;
		inset.height = height;
		GUITextureBackButton.pixelInset = inset;
		
		
		//------------------------------------------------------------------------------
		// GUITextureMoreButton
		//------------------------------------------------------------------------------
		width  = GUITextureMoreButton.pixelInset.width * ScaleRatio;
		height = GUITextureMoreButton.pixelInset.height * ScaleRatio;
		
		inset = GUITextureMoreButton.pixelInset;
		inset.width = width;
		GUITextureMoreButton.pixelInset = inset;
		inset = GUITextureMoreButton.pixelInset;
		inset.height = height;
		GUITextureMoreButton.pixelInset = inset;
	}
}
