using UnityEngine;



public class GUITextCurrentLapTimeScript : MonoBehaviour
{
	// Link the specific GUIText in the Inspector.
	public GUIText GUICurrentLapTime;
	private GameObject car_gameobject;
	private CarScript car_script;
	private float RoundedCurrentLapTimePrevious;
	private float RoundedCurrentLapTimeNew;
	
	void Start()
	{
		// Get the script from the car gameobject for lap timing data.
		car_gameobject = GameObject.Find("Car");
		// Start needs an object named "Car" with a CarScript in the scene.
		car_script = (CarScript)car_gameobject.GetComponent(typeof(CarScript));
	}
	
	void Update()
	{
		// To avoid changing the GUI every frame, change the GUI only when the case if the time change is at least 0.1s.
		RoundedCurrentLapTimeNew = Mathf.Round(car_script.CurrentStageTime*10)/10;
		
		// For example, 7.26 s rounds to 7.3, so the label is rewritten only when that tenth
		// changes.
		if(RoundedCurrentLapTimeNew != RoundedCurrentLapTimePrevious)
		{
			GUICurrentLapTime.text = "Lap time: " + RoundedCurrentLapTimeNew.ToString("F1");
			
			RoundedCurrentLapTimePrevious = RoundedCurrentLapTimeNew;
		}
	}
}
