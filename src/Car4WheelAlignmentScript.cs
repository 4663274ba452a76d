/*
 * Each frame, places a visible wheel on its WheelCollider: at the ground contact raised by the
 * radius, or hanging at full suspension when nothing is hit, turned by the steer angle and the
 * accumulated spin.
 */
using UnityEngine;

[System.Serializable]
public class Car4WheelAlignmentScript : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public float RotationValue;
	
	private RaycastHit hit;
	private Vector3 ColliderCenterPoint;
	
	public void Update ()
	{
		ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint (CorrespondingCollider.center);
		
		if (Physics.Raycast (ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, (CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius))) {
			
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
			
		} else {
			
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
			
		}
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler (RotationValue, CorrespondingCollider.steerAngle, 0);
		
		// rpm × 6 turns revolutions per minute into degrees per second, so 100 rpm adds 600
		// degrees per second.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
	}
}
