using UnityEngine;



/// <summary>
/// Editor-only helper that marks this object and its child waypoints with gizmo cubes.
/// </summary>
public class DrawWaypointGizmos : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnDrawGizmos()
	{
		// This also returns this object's own Transform, so the parent gets a cube too.
		Component[] children = gameObject.GetComponentsInChildren(typeof(Transform));
		
		for (int i = 0; i < children.Length; i++)
			Gizmos.DrawCube(((Transform)children[i]).position, Vector3.one);
	}
}
