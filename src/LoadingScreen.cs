/*
 * Keeps one loading overlay alive across scene loads. The first instance becomes Instance and
 * persists, and later copies destroy themselves. Show turns the image on before a load, and Update
 * turns it off once no level is loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour {

	public static LoadingScreen Instance;
	public GameObject LoadingScreenImage;

	void Awake(){

		LoadingScreenImage = GameObject.Find ("ImgLoadingScreen");

		if (Instance) {

			Object.Destroy (this.gameObject);
			// Hide acts on the surviving Instance, not on this copy.
			Hide ();

		} else {

			Instance = this;
			Instance.LoadingScreenImage.SetActive (false);
			DontDestroyOnLoad (this);

		}//else


	}//Awake()

	void Update(){

		if (!Application.isLoadingLevel) {

			Hide ();

		}//if (!Application.isLoadingLevel)

	}//Update()

	//Accessor method
	public static void Show(){

		if (!InstanceExists ())
			return;

		Instance.LoadingScreenImage.SetActive (true);

	}//Show()

	//Accessor method
	public static void Hide(){

		if (!InstanceExists ())
			return;

		Instance.LoadingScreenImage.SetActive (false);

	}//Hide()

	public static bool InstanceExists(){

		return Instance != null;

	}//InstanceExists()

}
