/*
 * Spins this object about its local up axis at 25 degrees per second, independent of frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTruckScript : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    	transform.Rotate(Vector3.up * 25 * Time.deltaTime);
    }

    public virtual void FixedUpdate()
    {
    }
}
