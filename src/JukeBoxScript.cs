using UnityEngine;

/// <summary>
/// Keeps one music player alive across scene loads.
/// </summary>
public class JukeBoxScript : MonoBehaviour
{
	static public JukeBoxScript instance;
	public static AudioSource audioSource;


	// For storing a reference to the Object throughout the levels
	public static JukeBoxScript GetInstance()
   	{
 	   	 return instance;
   	}

	void Awake()
	{
		// A later copy destroys itself, so the music already playing carries on without
		// restarting, and the player stays the one kept.
		if (instance != null && instance != this )
		{
			Destroy(this.gameObject);
		}
		else
		{
			audioSource = (AudioSource)GameObject.Find ("JukeBox").GetComponent(typeof(AudioSource));
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
	public static void Play()
	{
		// Skipping when the track is already playing stops it from restarting on every menu load.
		if (audioSource != null && !audioSource.isPlaying)
			audioSource.Play ();
	}	
	
	public static void Pause()
	{
		if (audioSource != null)
			audioSource.Pause ();
	}
}
