/*
 * Every frame copies the Car object's x and z position and its rotation onto this object, pinning
 * its height at 1.
 */
using UnityEngine;

[System.Serializable]
public class CameraTargetScript : MonoBehaviour
{
	private GameObject car_gameobject;
	private CarScript car_script;
	
	public void Start ()
	{
		// Needs a scene object named Car that carries a CarScript.
		car_gameobject = GameObject.Find ("Car");
		car_script = (CarScript)car_gameobject.GetComponent (typeof(CarScript));
	}
	
	public void Update ()
	{
		transform.position = new Vector3 (car_script.transform.position.x, 1, transform.position.z);
		transform.position = new Vector3 (transform.position.x, transform.position.y, car_script.transform.position.z);
		transform.rotation = car_script.transform.rotation;
	}
}
