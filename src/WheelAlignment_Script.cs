/*
 * Places a wheel mesh each frame on the ground below its WheelCollider, or at full suspension drop
 * when the ray finds nothing. It rotates the mesh by the collider's steer angle and by a spin
 * angle built up from rpm.
 */
using UnityEngine;

[System.Serializable] public class WheelAlignment_Script : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public float RotationValue;
	RaycastHit Hit = new RaycastHit();
	Vector3 ColliderCenterPoint;

	public void  Update ()
	{
		
		ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		
		// The ray length, suspension travel plus radius, reaches the wheel's lowest point; with no
		// ground hit, the centre hangs one suspension distance below the collider centre.
		if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out Hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) )
		{
			transform.position = Hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
		{
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}

		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );

		// Each rpm adds 6 degrees per second (360 degrees over 60 seconds).
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;


	}
}
