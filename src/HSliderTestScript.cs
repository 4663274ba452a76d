using UnityEngine;



public class HSliderTestScript : MonoBehaviour
{
	private float sw;
	private float sh;
	
	private float LineIncY;
	
	// Fonts and styles.
	public GUIStyle StyleHeader;
	public GUIStyle StyleHeader2;
	
	public float HSliderAccAndSpeedValue;
	public float HSliderSpringsValue;	
	public float HSliderGripValue;
		
	public Texture ButtonSaveAndExit;
	
	private GameObject car_gameobject;
	private CarScript car_script;
	
	// Active track name.
	private string TrackName;
	
	// Default values of vehicle controller.
	public float DefaultTopSpeed;
	public float DefaultEngineTorque;
	public float DefaultSuspensionDistance;
	public float DefaultSpring;
	public float DefaultStiffnessFactorForward;
	public float DefaultStiffnessFactorSideways;
		
	/// <summary>
	/// Awake runs before Start, so TrackName is set before Start uses it in the PlayerPrefs keys.
	/// </summary>
	void Awake()
	{
		// Retrieve the current track name.
		TrackName = PlayerPrefs.GetString("TrackName", "Track1");
	
		// Only "Track1" assigns defaults here. Any other track keeps the Inspector values.
		if(TrackName == "Track1")
		{
			DefaultTopSpeed = 38f;
			DefaultEngineTorque = 200f;
			DefaultSuspensionDistance = 0.3f;
			DefaultSpring = 1500f;
			DefaultStiffnessFactorForward = 1;
			DefaultStiffnessFactorSideways = 1;			
		}
		else if(TrackName == "Track2")
		{
		}
	
	}
	
	
	// Use this for initialization
	void Start()
	{
	
		// Screen size is read once here, and OnGUI positions everything from these cached values.
		sw = Screen.width;
		sh = Screen.height;		
		
		// Retrieve for each track the slider values.
		HSliderAccAndSpeedValue = PlayerPrefs.GetFloat(TrackName+"AccAndSpeedValue", 50f);
		// Keys are the track name plus a suffix, such as "Track1SpringsValue". The fallback of 50
		// is the middle of the 0–100 slider range.
		HSliderSpringsValue = PlayerPrefs.GetFloat(TrackName+"SpringsValue", 50f);
		HSliderGripValue = PlayerPrefs.GetFloat(TrackName+"GripValue", 50f);
		
		HSliderAccAndSpeedValue = PlayerPrefs.GetFloat(TrackName+"AccAndSpeedValue", 50f);
		HSliderSpringsValue = PlayerPrefs.GetFloat(TrackName+"SpringsValue", 50f);
		HSliderGripValue = PlayerPrefs.GetFloat(TrackName+"GripValue", 50f);
	}
	
	
	/// <summary>
	/// Redrawn every GUI event. On save, the sliders keep their own values, and the initial top speed
	/// for an AccAndSpeed value of 50 or more is value/10 plus the saved "AccAndSpeedValueDefault",
	/// or -1 if none is saved. So 70 with nothing saved gives 6, while values under 50 pass unchanged.
	/// </summary>
	void OnGUI()
	{
		//---------------------------------------------------------------
		// Header section												
		//---------------------------------------------------------------
		GUI.Label(new Rect(sw*0.01f, sh*0.01f, 0, 0), "Car setup", StyleHeader);
		
		// For Torque, top speed, brake force.
		GUI.Label(new Rect(sw*0.07f, sh*0.16f, 0, 0), "Acceleration", StyleHeader2);
		// Right-hand labels start 30% of the screen width in from the right edge.
		GUI.Label(new Rect(sw - sw*0.3f, sh*0.16f, 0, 0), "Top speed", StyleHeader2);
		
		// Layout uses screen fractions. On an 800 px wide screen the slider starts at 160 px and
		// is 480 px wide.
		HSliderAccAndSpeedValue = GUI.HorizontalSlider(new Rect(sw*0.2f, sh*0.25f, sw*0.6f, sh*0.1f), 
									 HSliderAccAndSpeedValue, 0, 100f);
	
		
		// For Movement and rotation stiffness factors.
		GUI.Label(new Rect(sw*0.07f, sh*0.34f, 0, 0), "Soft springs", StyleHeader2);
		GUI.Label(new Rect(sw - sw*0.3f, sh*0.34f, 0, 0), "Hard springs", StyleHeader2);
		
		HSliderSpringsValue = GUI.HorizontalSlider(new Rect(sw*0.2f, sh*0.43f, sw*0.6f, sh*0.1f), 
									 HSliderSpringsValue, 0, 100f);
				
		// For Suspension distance, suspension spring, damper stiffness.
		GUI.Label(new Rect(sw*0.07f, sh*0.52f, 0, 0), "Corner grip", StyleHeader2);
		GUI.Label(new Rect(sw - sw*0.3f, sh*0.52f, 0, 0), "Forward grip", StyleHeader2);
		
		HSliderGripValue = GUI.HorizontalSlider(new Rect(sw*0.2f, sh*0.61f, sw*0.6f, sh*0.1f), 
									 HSliderGripValue, 0, 100f);

		
		
		
		
		//---------------------------------------------------------------
		// Save and exit button.
		//---------------------------------------------------------------
		
		if(GUI.Button(new Rect(sw/2-sw*0.2f/2,sh*0.8f, sw*0.2f, sh*0.1f), "Save and exit"))
		{
			// For the VehicleController to set initial top speed value.
			float initialTopSpeed = HSliderAccAndSpeedValue;
			if(HSliderAccAndSpeedValue >= 50)
				initialTopSpeed = HSliderAccAndSpeedValue/10f + PlayerPrefs.GetFloat(TrackName+"AccAndSpeedValueDefault", -1);
			PlayerPrefs.SetFloat(TrackName+"InitialTopSpeed", initialTopSpeed);
			
			// Save the slider values into PlayerPrefs for each track.
			PlayerPrefs.SetFloat(TrackName+"AccAndSpeedValue", HSliderAccAndSpeedValue);
			PlayerPrefs.SetFloat(TrackName+"SpringsValue", HSliderSpringsValue);
			PlayerPrefs.SetFloat(TrackName+"GripValue", HSliderGripValue);

			// The values are written before the scene change so the next scene can read them from
			// PlayerPrefs.
			Application.LoadLevel("Scene3");
		}
	}
	
	
	void Update()
	{
	}
}
