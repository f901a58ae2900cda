/*
 * Handles the rating prompt's outcome and closes the app. Each dialog button hides the rating
 * dialog, saves a ShowRating preference and quits. The quit hook opens a store page only when the
 * sure button set openUrl. Escape also quits, and restart reloads the main scene.
 */
using UnityEngine;

public class ElrevanRatingControl : MonoBehaviour
{

	public GameObject ratingDialog;

	public GameObject restartDialog;

	/// <summary>
	/// Read in OnApplicationQuit, so the link opens as the app exits rather than while it runs.
	/// </summary>
	bool openUrl = false;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		
	}

	void OnApplicationQuit ()
	{

		if (openUrl) {
			Application.OpenURL ("market://details?id=com.zalvonia.vr.vu360");
		}

	}

	public void ClickSureButton ()
	{

		Debug.Log ("click sure!");

		if (ratingDialog != null) {
			ratingDialog.SetActive (false);
		}

		if (!openUrl) {
			openUrl = true;
		}

		// Sure and no thanks both store 1; remind later stores 0.
		PlayerPrefs.SetInt ("ShowRating", 1);
		Application.Quit ();
	}

	public void ClickRemindLaterButton ()
	{

		Debug.Log ("click sure!");
		
		if (ratingDialog != null) {
			ratingDialog.SetActive (false);
		}
		
		PlayerPrefs.SetInt ("ShowRating", 0);
		Application.Quit ();
	}

	public void ClickNoThanksButton ()
	{
		Debug.Log ("click no thanks");
		
		if (ratingDialog != null) {
			ratingDialog.SetActive (false);
		}
		
		PlayerPrefs.SetInt ("ShowRating", 1);
		Application.Quit ();
	}

	public void ClickRestartButton ()
	{

		Debug.Log ("ClickRestartButton!");
		Application.LoadLevel ("vu360allinone");
	}

	public void ClickQuitButton ()
	{

		Debug.Log ("ClickQuitButton");

		
		Application.Quit ();
	}
}
