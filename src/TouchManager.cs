/*
 * Manages on-screen settings toggles and four arrow buttons. Awake reads three settings from
 * PlayerPrefs: sound, engine sounds and control side. It shows each one by swapping a sprite, and
 * every toggle writes its new value back. The arrow buttons set public touched flags on press and
 * clear them on release. The control-side setting moves the arrow buttons between two mirrored
 * layouts. InitControlButtonsPositionParameters fills both layouts, and Awake runs it before
 * SetControlButtonsPositions applies one.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable] public class TouchManager : MonoBehaviour
{
	public Button ButtonSound;
	public Sprite SoundOn;
	public Sprite SoundOff;
	/// <summary>
	/// Starts from the SoundOn pref in Awake.
	/// </summary>
	bool SoundIsOn;

	public Button ButtonEngineSounds;
	public Sprite EngineSoundsOn;
	public Sprite EngineSoundsOff;
	/// <summary>
	/// This class only flips this flag and saves it under the EngineSounds pref.
	/// </summary>
	public bool EngineSoundsIsOn;

	public Button ButtonControls;
	public Sprite ControlsLeft;
	public Sprite ControlsRight;
	/// <summary>
	/// True selects the Left set of anchor values below; it is saved as ControlsPosition, 1 for
	/// left and 0 for right.
	/// </summary>
	public bool ControlsLeftIsOn;

	public Button ButtonDown;
	public Button ButtonLeft;
	public Button ButtonRight;
	public Button ButtonUp;

	/// <summary>
	/// Each flag is set by its button's press handler and cleared by its release handler, so it
	/// stays true while the button is held.
	/// </summary>
	public bool BtnDownTouched;
	public bool BtnLeftTouched;
	public bool BtnRightTouched;
	public bool BtnUpTouched;

	/// <summary>
	/// Anchor data for each arrow button in the layout used when ControlsLeftIsOn is true; the
	/// Right fields further down serve the other layout, and all of them stay zero until
	/// InitControlButtonsPositionParameters runs.
	/// </summary>
	Vector2 ButtonDownAnchoredPosLeft;
	Vector2 ButtonDownAnchorMinLeft;
	Vector2 ButtonDownAnchorMaxLeft;

	Vector2 ButtonLeftAnchoredPosLeft;
	Vector2 ButtonLeftAnchorMinLeft;
	Vector2 ButtonLeftAnchorMaxLeft;
	
	Vector2 ButtonRightAnchoredPosLeft;
	Vector2 ButtonRightAnchorMinLeft;
	Vector2 ButtonRightAnchorMaxLeft;

	Vector2 ButtonUpAnchoredPosLeft;
	Vector2 ButtonUpAnchorMinLeft;
	Vector2 ButtonUpAnchorMaxLeft;

	Vector2 ButtonDownAnchoredPosRight;
	Vector2 ButtonDownAnchorMinRight;
	Vector2 ButtonDownAnchorMaxRight;
	
	Vector2 ButtonLeftAnchoredPosRight;
	Vector2 ButtonLeftAnchorMinRight;
	Vector2 ButtonLeftAnchorMaxRight;
	
	Vector2 ButtonRightAnchoredPosRight;
	Vector2 ButtonRightAnchorMinRight;
	Vector2 ButtonRightAnchorMaxRight;

	Vector2 ButtonUpAnchoredPosRight;
	Vector2 ButtonUpAnchorMinRight;
	Vector2 ButtonUpAnchorMaxRight;


	public void Awake()
	{
		// This must run before SetControlButtonsPositions at the end of Awake, or every arrow
		// button would be pinned at zero offset to the bottom-left corner.
		InitControlButtonsPositionParameters();

		// A missing pref defaults to 1, so sound, engine sounds and left-side controls all start
		// on, and any nonzero stored value counts as on.
		if(PlayerPrefs.GetInt("SoundOn", 1) != 0)
		{
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
		}
		else
		{
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
		}

		if(PlayerPrefs.GetInt("EngineSounds", 1) != 0)
		{
			EngineSoundsIsOn = true;
			ButtonEngineSounds.image.sprite = EngineSoundsOn;
		}
		else
		{
			EngineSoundsIsOn = false;
			ButtonEngineSounds.image.sprite = EngineSoundsOff;
		}

		if(PlayerPrefs.GetInt("ControlsPosition", 1) != 0)
		{
			ControlsLeftIsOn = true;
			ButtonControls.image.sprite = ControlsLeft;
		}
		else
		{
			ControlsLeftIsOn = false;
			ButtonControls.image.sprite = ControlsRight;
		}
		SetControlButtonsPositions();
	}

	public void BtnRatePressed()
	{
		// Stores a flag that the rate button was used, then opens the store page.
		PlayerPrefs.SetInt("RateButtonPressed", 1);
		Application.OpenURL("market://details?id=com.telnevo.truckchallenge");

	}


	public void Back()
	{
		// Shows the loading screen, then loads the SelectStage scene by name.
		LoadingScreen.Show();
		Application.LoadLevel("SelectStage");
	}


	public void Sound()
	{
		// Each toggle flips its bool, swaps the sprite and writes 0 or 1 back to PlayerPrefs; only
		// Sound also pauses or plays JukeBoxScript.
		if(SoundIsOn)
		{
			SoundIsOn = false;
			ButtonSound.image.sprite = SoundOff;
			JukeBoxScript.Pause();
			PlayerPrefs.SetInt("SoundOn", 0);
		}
		else if(!SoundIsOn)
		{
			SoundIsOn = true;
			ButtonSound.image.sprite = SoundOn;
			JukeBoxScript.Play();
			PlayerPrefs.SetInt("SoundOn", 1);
		}
	}

	public void EngineSounds()
	{
		if(EngineSoundsIsOn)
		{
			EngineSoundsIsOn = false;
			ButtonEngineSounds.image.sprite = EngineSoundsOff;
			PlayerPrefs.SetInt("EngineSounds", 0);
		}
		else if(!EngineSoundsIsOn)
		{
			EngineSoundsIsOn = true;
			ButtonEngineSounds.image.sprite = EngineSoundsOn;
			PlayerPrefs.SetInt("EngineSounds", 1);
		}
	}
	
	public void Controls()
	{
		if(ControlsLeftIsOn)
		{
			ControlsLeftIsOn = false;
			ButtonControls.image.sprite = ControlsRight;
			PlayerPrefs.SetInt("ControlsPosition", 0);
			// The positions are reapplied at once, so the buttons move as soon as the side is
			// switched.
			SetControlButtonsPositions();
		}
		else if(!ControlsLeftIsOn)
		{
			ControlsLeftIsOn = true;
			ButtonControls.image.sprite = ControlsLeft;
			PlayerPrefs.SetInt("ControlsPosition", 1);
			SetControlButtonsPositions();
		}
	}

	public void BtnLeftPressed()
	{
		BtnLeftTouched = true;
	}
	public void BtnLeftReleased()
	{
		BtnLeftTouched = false;
	}

	public void BtnRightPressed()
	{
		BtnRightTouched = true;
	}
	public void BtnRightReleased()
	{
		BtnRightTouched = false;
	}

	
	public void BtnDownPressed()
	{
		BtnDownTouched = true;
	}
	public void BtnDownReleased()
	{
		BtnDownTouched = false;
	}

	public void BtnUpPressed()
	{
		BtnUpTouched = true;
	}
	public void BtnUpReleased()
	{
		BtnUpTouched = false;
	}


	public void InitControlButtonsPositionParameters()
	{
		// An anchor of (0,0) pins a button to the parent's bottom-left corner and (1,0) to its
		// bottom-right, and the anchored position is the offset from that corner. In this layout
		// Down sits 60 right and 150 up from bottom-left, while Left sits 200 in from
		// bottom-right.
		ButtonDownAnchoredPosLeft.x = 60;
		ButtonDownAnchoredPosLeft.y = 150;
		ButtonDownAnchorMinLeft.x = 0f;
		ButtonDownAnchorMinLeft.y = 0f;
		ButtonDownAnchorMaxLeft.x = 0f;
		ButtonDownAnchorMaxLeft.y = 0f;

		ButtonLeftAnchoredPosLeft.x = -200;
		ButtonLeftAnchoredPosLeft.y = 135;
		ButtonLeftAnchorMinLeft.x = 1f;
		ButtonLeftAnchorMinLeft.y = 0f;
		ButtonLeftAnchorMaxLeft.x = 1f;
		ButtonLeftAnchorMaxLeft.y = 0f;

		ButtonRightAnchoredPosLeft.x = -75;
		ButtonRightAnchoredPosLeft.y = 220;
		ButtonRightAnchorMinLeft.x = 1f;
		ButtonRightAnchorMinLeft.y = 0f;
		ButtonRightAnchorMaxLeft.x = 1f;
		ButtonRightAnchorMaxLeft.y = 0f;

		ButtonUpAnchoredPosLeft.x = 60;
		ButtonUpAnchoredPosLeft.y = 310;
		ButtonUpAnchorMinLeft.x = 0f;
		ButtonUpAnchorMinLeft.y = 0f;
		ButtonUpAnchorMaxLeft.x = 0f;
		ButtonUpAnchorMaxLeft.y = 0f;

		// The right layout mirrors the left one: Down and Up move to bottom-right with x negated
		// (60 becomes -60). Left and Right move to bottom-left at (75,220) and (200,135), so Left
		// stays the leftmost of the pair.
		ButtonDownAnchoredPosRight.x = -60;
		ButtonDownAnchoredPosRight.y = 150;
		ButtonDownAnchorMinRight.x = 1f;
		ButtonDownAnchorMinRight.y = 0f;
		ButtonDownAnchorMaxRight.x = 1f;
		ButtonDownAnchorMaxRight.y = 0f;

		ButtonLeftAnchoredPosRight.x = 75;
		ButtonLeftAnchoredPosRight.y = 220;
		ButtonLeftAnchorMinRight.x = 0f;
		ButtonLeftAnchorMinRight.y = 0f;
		ButtonLeftAnchorMaxRight.x = 0f;
		ButtonLeftAnchorMaxRight.y = 0f;

		ButtonRightAnchoredPosRight.x = 200;
		ButtonRightAnchoredPosRight.y = 135;
		ButtonRightAnchorMinRight.x = 0f;
		ButtonRightAnchorMinRight.y = 0f;
		ButtonRightAnchorMaxRight.x = 0f;
		ButtonRightAnchorMaxRight.y = 0f;

		ButtonUpAnchoredPosRight.x = -60;
		ButtonUpAnchoredPosRight.y = 310;
		ButtonUpAnchorMinRight.x = 1f;
		ButtonUpAnchorMinRight.y = 0f;
		ButtonUpAnchorMaxRight.x = 1f;
		ButtonUpAnchorMaxRight.y = 0f;
	}

	public void SetControlButtonsPositions()
	{
		// Each button's RectTransform gets the same point for anchorMin and anchorMax plus an
		// offset, so it keeps a fixed distance from one bottom corner at any screen size.
		RectTransform pos;

		if(ControlsLeftIsOn)
		{
			pos = (RectTransform)ButtonDown.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonDownAnchoredPosLeft;
			pos.anchorMin = ButtonDownAnchorMinLeft;
			pos.anchorMax = ButtonDownAnchorMinLeft;

			pos = (RectTransform)ButtonLeft.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonLeftAnchoredPosLeft;
			pos.anchorMin = ButtonLeftAnchorMinLeft;
			pos.anchorMax = ButtonLeftAnchorMinLeft;

			pos = (RectTransform)ButtonRight.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonRightAnchoredPosLeft;
			pos.anchorMin = ButtonRightAnchorMinLeft;
			pos.anchorMax = ButtonRightAnchorMinLeft;

			pos = (RectTransform)ButtonUp.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonUpAnchoredPosLeft;
			pos.anchorMin = ButtonUpAnchorMinLeft;
			pos.anchorMax = ButtonUpAnchorMinLeft;
		}
		else
		{
			pos = (RectTransform)ButtonDown.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonDownAnchoredPosRight;
			pos.anchorMin = ButtonDownAnchorMinRight;
			pos.anchorMax = ButtonDownAnchorMinRight;

			pos = (RectTransform)ButtonLeft.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonLeftAnchoredPosRight;
			pos.anchorMin = ButtonLeftAnchorMinRight;
			pos.anchorMax = ButtonLeftAnchorMinRight;

			pos = (RectTransform)ButtonRight.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonRightAnchoredPosRight;
			pos.anchorMin = ButtonRightAnchorMinRight;
			pos.anchorMax = ButtonRightAnchorMinRight;

			pos = (RectTransform)ButtonUp.GetComponent(typeof(RectTransform));
			pos.anchoredPosition = ButtonUpAnchoredPosRight;
			pos.anchorMin = ButtonUpAnchorMinRight;
			pos.anchorMax = ButtonUpAnchorMinRight;
		}

	}

}
