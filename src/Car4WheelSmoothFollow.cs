/*
 * Keeps the camera behind and above the target each frame by easing its own yaw toward the
 * target's yaw and its height toward the target's height plus an offset. It then places itself a
 * fixed distance behind the target along that eased yaw and turns to face the target.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Camera-Control/Smooth Follow")]
public class Car4WheelSmoothFollow : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform target;
	public float distance;
	public float height;
	public float heightDamping;
	public float rotationDamping;
	private float wantedRotationAngle;
	private float wantedHeight;
	private float currentRotationAngle;
	private float currentHeight;
	private UnityEngine.Quaternion currentRotation;
	public virtual void Awake()
	{
		// Awake runs before any Update, so these values replace whatever the inspector set for
		// these fields.
		heightDamping = 2;
		rotationDamping = 3;
		distance = 8;
		height = 4;
	}
	public virtual void Update()
	{
		if (!target)
		{
			return;
		}
		float targetRotationAngle = target.eulerAngles.y;
		float targetHeight = target.position.y + height;
		float rotationAngle = base.transform.eulerAngles.y;
		float newHeight = base.transform.position.y;
		// Each frame the value moves rotationDamping·deltaTime of the remaining gap, so a damping
		// of 3 at deltaTime 0.02 covers 6%. LerpAngle takes the short way around, so 350° eases to
		// 10° through 0°.
		rotationAngle = UnityEngine.Mathf.LerpAngle(rotationAngle, targetRotationAngle, rotationDamping * UnityEngine.Time.deltaTime);
		newHeight = UnityEngine.Mathf.Lerp(newHeight, targetHeight, heightDamping * UnityEngine.Time.deltaTime);
		UnityEngine.Quaternion rotation = UnityEngine.Quaternion.Euler(0, rotationAngle, 0);
		base.transform.position = target.position;
		base.transform.position = base.transform.position - rotation * UnityEngine.Vector3.forward * distance;
		UnityEngine.Vector3 position = base.transform.position;
		position.y = newHeight;
		base.transform.position = position;
		base.transform.LookAt(target);
	}
}
