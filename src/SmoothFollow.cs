using UnityEngine;

/// <summary>
/// Camera-Control/Smooth Follow
/// 
/// A camera script that positions the camera smoothly above and behind any target.
/// The camera can have a distance and height, as well as a height difference from the target.
/// </summary>

[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	
	private float wantedRotationAngle;
	private float wantedHeight;
	private float currentRotationAngle;
	private float currentHeight;
	
	private Quaternion currentRotation;
	
	// Use this for initialization
	public void Start()
	{
		// Start overwrites whatever values were set in the Inspector for these four fields.
		heightDamping = 2.0f;
		rotationDamping = 3.0f;

		distance = 5.5f;
		height = 3.0f;
	}
	
	public void FixedUpdate()
	{
	    if (!target)
        return;
	
		wantedRotationAngle = target.eulerAngles.y;
		wantedHeight = target.position.y + height;
		
		currentRotationAngle = transform.eulerAngles.y;
		currentHeight = transform.position.y;
		
       	// Inside FixedUpdate, Time.deltaTime is the fixed step. At 0.02 s the camera closes 6% of
       	// the yaw gap per step. LerpAngle takes the shortest way round 360.
       	currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
    
    	Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		// The camera is pulled back along the yaw direction only. Its height is set on the next
		// line.
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		transform.LookAt(target);
	}
	
	public void LateUpdate()
	{
	}
}
