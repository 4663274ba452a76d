using UnityEngine;

/// <summary>
/// Smooth Follow
/// 
/// A camera script that positions the camera smoothly above and behind any target.
/// The camera can have a distance and height, as well as a height difference from the target.
/// </summary>

public class SmoothFollowVersion2 : MonoBehaviour 
{
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	/// <summary>
	/// CORE OF THIS FILE!!!
	/// ANGLE IN DEGREES ADDED TO THE TARGET ROTATION TO MOVE THE CAMERA AROUND IT AND GET A DIFFERENT VIEW
	/// OF THE GAME OBJECT
	/// </summary>
	public float ChangeCameraPositionBehindTheGameObject;
	 
	private float wantedRotationAngle;
	private float wantedHeight;
	private float currentRotationAngle;
	private float currentHeight;
	
	private Quaternion currentRotation;

	// Use this for initialization
	public void Awake() 
	{		
		// Awake overrides the Inspector values here. ChangeCameraPositionBehindTheGameObject is
		// not overridden, so its Inspector value stays.
		heightDamping = 2.0f;
		rotationDamping = 0.6f;

		distance = 8.0f;
		height = 4.0f;
	}
	
	public void Update()
	{
	    if (!target)
        	return; //if target is not defined, the rest of the code is not executed
	
		// With an offset of 180 the camera settles in front of the target looking back, and with
		// 90 it settles beside it.
		wantedRotationAngle = target.eulerAngles.y + ChangeCameraPositionBehindTheGameObject;
		wantedHeight = target.position.y + height;
		
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
       	// At 60 fps, 0.6 * deltaTime closes about 1% of the yaw gap per frame, which gives a slow
       	// swing. Lerp clamps t at 1, so a frame longer than about 1.67 s snaps straight to the
       	// wanted angle.
       	currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    
    	Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		
		//Z DIRECTION RELATIVE TO THE GAME OBJECT
		transform.position -= currentRotation * Vector3.forward * distance;

		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target);
	}
}
