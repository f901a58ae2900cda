/*
 * Runs the splash screen. About 0.1 seconds after start it begins loading the main scene
 * asynchronously with activation held back. Each frame it tries to show an interstitial ad. The
 * scene activates once adClosed is set, or five seconds after loading began. The ad path is
 * skipped in HMD builds and once the AdShow preference is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElrevanSplashSceneControl : MonoBehaviour
{
	AsyncOperation asyncOp;
	public GameObject button;
	private float progress;
	private float timeStart;

	private bool startLoadLevel = false;
	/// <summary>
	/// Static so the ad code can report that the ad closed without a reference to this object.
	/// </summary>
	public static bool adClosed = false;
	public GameObject adInterstitial;
	float timeStartLoadLevel;

	public GameObject image;

	string buttonText = "Loading...(0 %)";

	// Use this for initialization
	void Start ()
	{
		Debug.Log ("SplashSceneControl Start");
		timeStart = Time.realtimeSinceStartup;

		PlayerPrefs.SetInt("AdShow",0);
			
		if (ElrevanDefines.ELREVAN_HMD == false && PlayerPrefs.GetInt ("AdShow", 0) == 0 ) {
			Debug.Log ("------------- advertisement Request");
				if(adInterstitial!=null) {
					adInterstitial.GetComponent<AdInterstitial> ().RequestInterstitial ();
				}

		}

	}
	
	void StartLoadLevel ()
	{
		asyncOp = Application.LoadLevelAsync ("vu360allinone");
		// Keeps the loaded scene from replacing the splash until LoadLevelLastPart allows it.
		asyncOp.allowSceneActivation = false;
		startLoadLevel = true;
		timeStartLoadLevel = Time.realtimeSinceStartup;
	}
	
	public void LoadLevelLastPart ()
	{
		Debug.Log("---------- LoadLevelLastPart");
		asyncOp.allowSceneActivation = true;
	}

	private void ShowAd ()
	{

		// 1 sec delay only
				if (ElrevanDefines.ELREVAN_HMD == false && PlayerPrefs.GetInt ("AdShow", 0) == 0 && (Time.realtimeSinceStartup - timeStart)>1.0f && adInterstitial != null) {
						if (adInterstitial.GetComponent<AdInterstitial> ().AdIsReady ()) {

								Debug.Log (" ---------  advertisement Show");
								image.SetActive (false);
								adInterstitial.GetComponent<AdInterstitial> ().ShowInterstitial ();
								// Marks the ad as shown so later frames skip the ad path.
								PlayerPrefs.SetInt ("AdShow", 1);
						} else {
								// While the ad is not ready, pushing timeStart forward one second
								// makes the next attempt wait about one more second.
								timeStart = timeStart + 1;
						}
				}



	}

	
	// Update is called once per frame
	void Update ()
	{

		if ((Time.realtimeSinceStartup - timeStart) > 0.1f && startLoadLevel == false) {
			StartLoadLevel ();
		}


				ShowAd ();



		if (adClosed == true && startLoadLevel == true) {
			LoadLevelLastPart();
		}

		// timeStartLoadLevel only means something after StartLoadLevel, hence the startLoadLevel
		// check. For example, a load started at 0.2 s activates by 5.2 s at the latest.
		if ((Time.realtimeSinceStartup - timeStartLoadLevel) > 5.0f && startLoadLevel == true) {
			LoadLevelLastPart();
		}
		button.transform.GetChild (0).GetComponent<Text> ().text = buttonText;
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
		
	}
}
