/*
 * Moves a wheel mesh onto its WheelCollider each frame, turns it by steer angle and accumulated
 * spin, and spawns SlipPrefab at the ground contact when sideways slip exceeds 1.5.
 */
using UnityEngine;

[System.Serializable] public class WheelAlignmentScript2 : MonoBehaviour
{
	public WheelCollider CorrespondingCollider;
	public GameObject SlipPrefab;
	public float RotationValue;

	public void  Update ()
	{
		RaycastHit Hit = new RaycastHit();
		
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint( CorrespondingCollider.center );
		
		// The ray reaches the tyre's bottom at full suspension travel; on a hit, the wheel centre
		// sits one radius above the hit point.
		if ( Physics.Raycast( ColliderCenterPoint, -CorrespondingCollider.transform.up, out Hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius ) )
		{
			transform.position = Hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
		{
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}

		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler( RotationValue, CorrespondingCollider.steerAngle, 0 );

		// One rpm is 360 degrees per 60 seconds, or 6 degrees per second, so 100 rpm adds 600
		// degrees per second.
		RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;

		WheelHit wheelHit = new WheelHit();
		CorrespondingCollider.GetGroundHit(out wheelHit);

		if (Mathf.Abs(wheelHit.sidewaysSlip) > 1.5f)
			if(SlipPrefab)
		{
		Instantiate(SlipPrefab, wheelHit.point, Quaternion.identity);
		}


	}
}
