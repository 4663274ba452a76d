/*
 * Watches collisions on the object it sits on for the current level's cargo, matched by the
 * spawned clone's name. On a match it saves the transporter's distance travelled with cargo to
 * PlayerPrefs at once. After about four real seconds it tells the transporter to slow down and
 * marks the cargo as dropped. Start must find an object named Transporter with Car4WheelScript
 * before any collision arrives.
 */
using System;
using System.Collections;

[Serializable]
public class CheckIfCargoHitTerrainScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject Transporter;
	private Car4WheelScript TransporterScript;
	private int LevelNumber;
	public virtual void Start()
	{
		this.Transporter = UnityEngine.GameObject.Find("Transporter");
		this.TransporterScript = (Car4WheelScript)this.Transporter.GetComponent(typeof(Car4WheelScript));
		this.LevelNumber = UnityEngine.PlayerPrefs.GetInt("LevelNumber", 1);
	}
	public virtual System.Collections.IEnumerator OnCollisionEnter(UnityEngine.Collision other)
	{
		string cargoName = other.transform.name;
		bool cargoHit = false;
		// Levels outside 1 to 7 match no name, so collisions on those levels do nothing.
		switch (this.LevelNumber)
		{
		case 1:
		case 5:
			cargoHit = cargoName == "WoodCrateMedium(Clone)" || cargoName == "WoodCrateSmall(Clone)";
			break;
		case 2:
			cargoHit = cargoName == "Log(Clone)";
			break;
		case 3:
			cargoHit = cargoName == "ConcretePipe(Clone)";
			break;
		case 4:
			cargoHit = cargoName == "LogLong(Clone)";
			break;
		case 6:
			cargoHit = cargoName == "LogTall(Clone)";
			break;
		case 7:
			cargoHit = cargoName == "Locker(Clone)";
			break;
		}
		if (cargoHit)
		{
			UnityEngine.PlayerPrefs.SetFloat("DistanceTravelledWithCargo", this.TransporterScript.DistanceTravelledWithCargo);
			yield return new UnityEngine.WaitForSeconds(UnityEngine.Time.timeScale * 4);
			this.TransporterScript.SlowDownTransporter();
			this.TransporterScript.cargoDropped = true;
		}
	}
}
