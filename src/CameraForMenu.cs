/*
 * Each physics step keeps the camera directly above the target at a fixed height of 5, aimed at
 * it, and does nothing while no target is set.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Camera for menu")]
public class CameraForMenu : MonoBehaviour
{
	public Transform target;
	public float distance;
	public float height;
	
	public void Start ()
	{
		// Start overwrites any Inspector values for distance and height.
		distance = 5.5f;
		height = 3f;
	}
	
	public void FixedUpdate ()
	{
		if (!target)
			return;
		
		transform.position = target.position;
		Vector3 newPos = transform.position;
		newPos.y = 5f;
		transform.position = newPos;
		
		transform.LookAt (target);
	}
	
	public void LateUpdate ()
	{
	}
}
