/*
 * Each physics step compares how far two paired wheels' suspensions are extended and pushes the
 * body down at the more extended wheel and up at the other, with opposite forces scaled by the
 * travel difference and AntiRoll.
 */
using UnityEngine;

[System.Serializable]
public class AntiRollBar : MonoBehaviour
{
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	public float AntiRoll;
	
	public AntiRollBar ()
	{
		AntiRoll = 5000.0f;
	}
	
	public void FixedUpdate ()
	{
		WheelHit hit = new WheelHit ();
		// Travel runs from 0 (fully compressed) to 1 (fully extended); a wheel off the ground
		// keeps 1, but no force is applied at it.
		float travelL = 1.0f;
		float travelR = 1.0f;
		
		bool groundedL = WheelL.GetGroundHit (out hit);
		if (groundedL)
			travelL = (-WheelL.transform.InverseTransformPoint (hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
		
		bool groundedR = WheelR.GetGroundHit (out hit);
		if (groundedR)
			travelR = (-WheelR.transform.InverseTransformPoint (hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
		
		// Example: travelL 0.6 and travelR 0.4 give 0.2 × 5000 = 1000 at the default stiffness.
		float antiRollForce = (travelL - travelR) * AntiRoll;
		
		if (groundedL)
			rigidbody.AddForceAtPosition (WheelL.transform.up * -antiRollForce,
		                              WheelL.transform.position);
		if (groundedR)
			rigidbody.AddForceAtPosition (WheelR.transform.up * antiRollForce,
			                              WheelR.transform.position);
	}
}
