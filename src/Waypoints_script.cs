/*
 * Empty component class; it adds no fields or behavior to its GameObject.
 */
using System;
using UnityEngine;

[Serializable]
public class Waypoints_script : MonoBehaviour
{
}
