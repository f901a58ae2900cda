/*
 * Shows a message bar and a video-info panel six units in front of the viewer and hides each one
 * after autoHideSecond seconds. Both panels share one show timestamp, so showing either panel or
 * calling ResetAutoHideTime restarts the countdown for both. In 360 mode a panel is placed along
 * the head's current yaw; otherwise it sits at a fixed spot straight ahead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ElrevanMessageControl : MonoBehaviour {

	public GameObject messageBar ;			
	public GameObject headObject ;			
	public GameObject canvasVideoInfo ;		
	public bool autoHide = true;		
	public float autoHideSecond = 5f;	
	/// <summary>
	/// This is read from Time.realtimeSinceStartup, so the countdown ignores Time.timeScale.
	/// </summary>
	private float timeMsgShow ;			
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (messageBar.activeSelf == true && autoHide == true && Time.realtimeSinceStartup - timeMsgShow > autoHideSecond) {
			ShowMessageBar (false);
		}
		if (canvasVideoInfo.activeSelf == true && autoHide == true && Time.realtimeSinceStartup - timeMsgShow > autoHideSecond) {
			ShowVideoInfo (false);
		}
	}

	public void SetMessage(string message)
	{
		messageBar.GetComponentInChildren<Text> ().text = message;
	}


	public void ResetAutoHideTime()
	{
		timeMsgShow = Time.realtimeSinceStartup;
	}


	public void SetAutoHideSecond(int second)
	{
		autoHideSecond = second;
	}

	public void ShowMessageBar(bool show)
	{
		if (show == true) {
			// Hiding sets the text to null, so after a hide SetMessage must run again before the
			// bar can reappear.
			if (messageBar.GetComponentInChildren<Text> ().text == null)
				return;
			if (ElrevanDefines.ELREVAN_360 == true) {
				if (headObject != null) {
					messageBar.transform.localEulerAngles = new Vector3 (0, headObject.transform.localEulerAngles.y, 0);
					// Puts the bar on a circle of radius 6 at the head's yaw, turned to match it.
					// A yaw of 90 degrees gives (6, 0, 0) with the bar rotated 90 degrees. If
					// headObject is null, the bar keeps its last placement.
					messageBar.transform.localPosition = new Vector3 (Mathf.Sin (headObject.transform.localEulerAngles.y / 180f * Mathf.PI) * 6f, 0, Mathf.Cos (headObject.transform.localEulerAngles.y / 180f * Mathf.PI) * 6f);
				}
			} else {
				messageBar.transform.localEulerAngles = new Vector3 (0, 0, 0);
				messageBar.transform.localPosition = new Vector3 (0, 0, 6f);
			}
			messageBar.SetActive (true);
			if (autoHide) {
				timeMsgShow = Time.realtimeSinceStartup;
			}
		}
		else
		{
			messageBar.SetActive (false);
			messageBar.GetComponentInChildren<Text> ().text = null;
		}
	}
		

	// Video info ///////////////////////////////////////////////

	public void SetVideoInfo(string message)
	{
		canvasVideoInfo.GetComponentInChildren<Text> ().text = message;
	}



	public void ShowVideoInfo(bool show)
	{
		if (show == true) {
			if (canvasVideoInfo.GetComponentInChildren<Text> ().text == null)
				return;
			if (ElrevanDefines.ELREVAN_360 == true) {
				if (headObject != null) {
					canvasVideoInfo.transform.localEulerAngles = new Vector3 (0, headObject.transform.localEulerAngles.y, 0);
					canvasVideoInfo.transform.localPosition = new Vector3 (Mathf.Sin (headObject.transform.localEulerAngles.y / 180f * Mathf.PI) * 6f, 0, Mathf.Cos (headObject.transform.localEulerAngles.y / 180f * Mathf.PI) * 6f);
				}
			} else {
				canvasVideoInfo.transform.localEulerAngles = new Vector3 (0, 0, 0);
				canvasVideoInfo.transform.localPosition = new Vector3 (0, 0, 6f);
			}
			canvasVideoInfo.SetActive (true);
			if (autoHide) {
				timeMsgShow = Time.realtimeSinceStartup;
			}
		}
		else
		{
			// Clearing the text blocks a later ShowVideoInfo(true) until SetVideoInfo supplies new
			// text.
			canvasVideoInfo.SetActive (false);
			canvasVideoInfo.GetComponentInChildren<Text> ().text = null;
		}
	}

}
