/*
 * Holds two shared steering-mode codes: Arrows defaults to 0 and Wheel is 1.
 */
using UnityEngine;

[System.Serializable]
public class SteeringModeType
{
	[System.NonSerialized]
	public static int Arrows;
	[System.NonSerialized]
	public static int Wheel = 1;
}
