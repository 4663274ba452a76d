/*
 * Holds the car still for a countdown at scene start by disabling the CarScript on the object
 * named Car. The text shows CountMax down to 1, about one real second per number, then the car is
 * re-enabled and the text hidden.
 */
using System;
using System.Collections;

[Serializable]
public class CountdownScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIText GUITextCountdown;
	public int CountMax;
	private int Countdown;
	private UnityEngine.GameObject car_gameobject;
	private CarScript car_script;
	public virtual void Start()
	{
		this.car_gameobject = UnityEngine.GameObject.Find("Car");
		this.car_script = (CarScript)this.car_gameobject.GetComponent(typeof(CarScript));
		this.GUITextCountdown.enabled = true;
		base.StartCoroutine(this.GameStart());
	}
	public virtual System.Collections.IEnumerator GameStart()
	{
		this.car_script.enabled = false;
		this.Countdown = this.CountMax;
		// A CountMax of zero or less skips the loop and enables the car at once.
		while (this.Countdown > 0)
		{
			this.GUITextCountdown.text = this.Countdown.ToString();
			yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.timeScale);
			this.Countdown--;
		}
		this.car_script.enabled = true;
		this.GUITextCountdown.enabled = false;
	}
}
