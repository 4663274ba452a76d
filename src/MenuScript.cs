using UnityEngine;

public class MenuScript : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect (20,40,80,20), "Level 1")) 
		{
			// Index 1 is the second scene in the build settings list.
			Application.LoadLevel(1);
		}
	}	// End of OnGUI()
}
