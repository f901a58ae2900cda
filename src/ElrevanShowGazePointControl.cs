/*
 * Shows or hides a gaze pointer each frame by enabling or disabling its MeshRenderer. The choice
 * depends on head pitch and yaw and on which settings, help and control bar canvases are active.
 * The renderer's enabled flag is the only visibility state, read back through gazePointObjStatus.
 */
using UnityEngine;

public class ElrevanShowGazePointControl : MonoBehaviour {
	
	public GameObject headObj;
	public GameObject gazePointObj;
	public GameObject videoPlaySceneSetting;
	public GameObject canvasForHelpInfo;
	public GameObject canvasControlBar;
	private MeshRenderer gazePointObjMeshRendere;
	
	// Use this for initialization
	void Start ()
	{
		gazePointObjMeshRendere = gazePointObj.GetComponent<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Euler angles come back in 0 to 360, so each wrapped range is split in two: pitch below
		// 13 or above 342, yaw above 305 or below 55. For example, x 350 with y 20 shows the
		// pointer when neither canvas is open.
		if (((headObj.transform.eulerAngles.x < 13 && headObj.transform.eulerAngles.x >= 0) || (headObj.transform.eulerAngles.x <= 360 && headObj.transform.eulerAngles.x > 342))
			&& ((headObj.transform.eulerAngles.y > 305 && headObj.transform.eulerAngles.y <= 360) || (headObj.transform.eulerAngles.y >= 0 && headObj.transform.eulerAngles.y < 55))
			&& (canvasForHelpInfo.activeSelf == false) && (videoPlaySceneSetting.activeSelf == false)) {
			// The status check avoids re-enabling the renderer and re-setting the wake flag on
			// every frame.
			if (gazePointObjStatus () == false) {
				gazePointObjShow ();
			}
		}
		else
		if (videoPlaySceneSetting.activeSelf == true && canvasControlBar.activeSelf == true) {
			if (gazePointObjStatus () == false) {
				gazePointObjShow ();
			}
		}
		else
		if (headObj.transform.eulerAngles.x < 90 && headObj.transform.eulerAngles.x >= 75) {
			if (gazePointObjStatus () == false) {
				gazePointObjShow ();
			}
		}
		else
		if ((headObj.transform.eulerAngles.x > 25 && headObj.transform.eulerAngles.x < 45) && (videoPlaySceneSetting.activeSelf == true)) {
			if (gazePointObjStatus () == false) {
				gazePointObjShow ();
			}
		}
		else {
			if (gazePointObjStatus () == true) {
				gazePointObjHide ();
			}
		}
	}
	
	private void gazePointObjHide() {
		gazePointObjMeshRendere.enabled = false;
	}
	
	private void gazePointObjShow() {
		// Sets a static flag on gazePointDisappear each time the pointer goes from hidden to
		// shown.
		gazePointDisappear.wakeupNow =true;
		gazePointObjMeshRendere.enabled = true;
	}
	//false:hide;true:show
	private bool gazePointObjStatus() {
		return gazePointObjMeshRendere.enabled;
	}
}
