/*
 * Drives the start screen. The main scene begins loading at once with activation held back, and a
 * note page shows until skipped. The start image then stays until the device turns landscape-left
 * or skip is pressed. Hiding it either forces VR mode or opens a mode dialog. One second after the
 * image hides and a mode is chosen, the loaded scene activates. The chosen mode is saved in the
 * VRMode preference.
 */
using UnityEngine;

public class ElrevanStartControl : MonoBehaviour
{
	public GameObject startImage;
	public GameObject iconImage;
	public GameObject dialogVRMode;
	bool startImageShow = true;
	/// <summary>
	/// Latch so that the orientation check starts the hide process only once.
	/// </summary>
	bool landScapeLeft = false;
	float timeStartImageHide = 0;
	AsyncOperation asyncOp;
	float timeStartLoadLevel = 0;
	bool startLoadLevel = false;

	bool vrModeSelected = false;

	bool notePageShow = true;
	public GameObject notePage;

	// Use this for initialization
	void Start ()
	{
		StartLoadLevel ();
		if (notePageShow == true) {
			notePage.SetActive (true);
		} else {
			if (Input.deviceOrientation != DeviceOrientation.LandscapeLeft) {
				startImage.SetActive (true);
				landScapeLeft = false;
				startImageShow = true;
			} else {
				StartImageHideProcess ();
			}
		}

	}

	// Update is called once per frame
	void Update ()
	{
		// Orientation is ignored while the note page is still showing.
		if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft && notePageShow == false) {
			if (landScapeLeft == false) {

				landScapeLeft = true;
				if (startImage != null) {
					StartImageHideProcess ();
		   		}
			}
		}


		if(startImageShow == false && vrModeSelected==true) {
			
			// For example, an image hidden at 3.0 s with a mode picked at 3.4 s activates on the
			// first frame after 4.0 s, while a later pick activates at once. From then on this
			// re-sets the activation flag every frame.
			if (Time.realtimeSinceStartup - timeStartImageHide > 1) {
				LoadLevelLastPart ();
			
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		
		
	}

	private void StartImageHideProcess() {

		// Setting the latch here too stops Update from repeating the process after a skip.
		landScapeLeft = true;
		startImageShow = false;
		timeStartImageHide = Time.realtimeSinceStartup;
		startImage.SetActive (false);

		if (ElrevanDefines.ELREVAN_ALWAYSVRMODE == true) {
			PlayerPrefs.SetInt ("VRMode", 1);
			vrModeSelected = true;
			iconImage.SetActive (true);
		} else {
			dialogVRMode.SetActive (true);
		}
	}
	public void ClickSkip ()
	{
		StartImageHideProcess();
	}

	void StartLoadLevel() {
		asyncOp = Application.LoadLevelAsync ("vu360allinone");
		asyncOp.allowSceneActivation = false;
		startLoadLevel = true;
		timeStartLoadLevel = Time.realtimeSinceStartup;
	}
	
	public void LoadLevelLastPart ()
	{
		Debug.Log("---------- LoadLevelLastPart");
		asyncOp.allowSceneActivation = true;
	}

	
	public void ClickVRMode ()
	{
		PlayerPrefs.SetInt ("VRMode", 1);
		dialogVRMode.SetActive (false);
		iconImage.SetActive (true);
		vrModeSelected = true;
		
	}
	
	public void ClickNormalMode ()
	{
		PlayerPrefs.SetInt ("VRMode", 0);
		dialogVRMode.SetActive (false);
		iconImage.SetActive (true);
		
		vrModeSelected = true;

	}

	public void ClickNotePageSkip() {
		notePage.SetActive (false);
		startImage.SetActive (true);
		notePageShow = false;

	}

	/// <summary>
	/// Indices 1 to 4 each open a store page; any other index does nothing.
	/// </summary>
	public void ClickAppIcon(int index) {

		if (index == 1) {
			Application.OpenURL ("market://details?id=com.zalvonia.vr.pro.vucinema");
		} else if (index == 2) {
			Application.OpenURL ("market://details?id=com.zalvonia.vr.vucinemafree");
		} else if (index == 3) {
			Application.OpenURL ("market://details?id=com.zalvonia.vr.vu360");
		} else if (index == 4) {
			Application.OpenURL ("market://details?id=com.zalvonia.vr.vugallery");
		}
	
	}
}
