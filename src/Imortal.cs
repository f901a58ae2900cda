/*
 * Keeps the first instance's object alive across scene loads and destroys any later copies in
 * Awake; on quit it resets three stored PlayerPrefs settings to zero.
 */
using UnityEngine;

public class Imortal : MonoBehaviour {

	private static Imortal instance = null;

	void Awake () {
		if (!instance) {
			instance = this;
		} else {
			// there can be only one
			Destroy (this.gameObject);
		}
		DontDestroyOnLoad (this.gameObject);
	}
	
	void OnApplicationQuit () {
		Debug.Log ("Quit");
		PlayerPrefs.SetInt ("2d3dToggleSetting", 0); 
		PlayerPrefs.SetInt ("AdShow", 0);
		PlayerPrefs.SetFloat ("HeadRotationY", 0f);
	}

	void OnApplicationPause(bool pause){
		Debug.Log ("application pause" + pause.ToString ());

	}

	void OnDestroy(){
	}

	void Start () {
	
	}

	void Update ()
	{
	
	}


}
