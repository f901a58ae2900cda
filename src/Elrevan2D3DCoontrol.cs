/*
 * Switches the video between one flat screen and two stereo screens (side-by-side or top-bottom)
 * by turning on exactly one screen object, setting each Cardboard eye's toggle mask, updating the
 * shared ELREVAN_3D flag and then asking the StereoController to recompute its values. In debug
 * builds the keys 3, 2 and 4 select side-by-side, flat and top-bottom.
 */
using UnityEngine;

public class Elrevan2D3DCoontrol : MonoBehaviour {

	public GameObject screen2D; 
	public GameObject screen3DLR; 
	public GameObject screen3DTB; 

	public GameObject leftEye; 
	public GameObject rightEye; 

	/// <summary>
	/// NONE is the flat layout and LR and TB are the stereo layouts; any other value leaves every
	/// screen as it is.
	/// </summary>
	public enum MODE3D
	{
		NONE = 0,
		LR,
		TB,

	};


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (ElrevanDefines.ELREVAN_DEBUG) {
			if (Input.GetKeyDown ("3")) {
				Changeto3D (MODE3D.LR);
			}
			if (Input.GetKeyDown ("2")) {
				Changeto3D (MODE3D.NONE);
			}
			if (Input.GetKeyDown ("4")) {
				Changeto3D (MODE3D.TB);
			}
		}
	}


	public  void CloseAllScreen()
	{
		screen2D.SetActive (false);
		screen3DTB.SetActive (false);
		screen3DLR.SetActive (false);
	}

	public void Changeto3D(MODE3D mode)
	{
		if (mode == MODE3D.LR) 
		{
			screen2D.SetActive (false);
			screen3DTB.SetActive (false);
			// Each eye gets the opposite screen's layer as its toggle mask: the left eye gets
			// RightScreen and the right eye gets LeftScreen.
			leftEye.GetComponent<CardboardEye> ().toggleCullingMask = LayerMask.GetMask("RightScreen");
			rightEye.GetComponent<CardboardEye> ().toggleCullingMask = LayerMask.GetMask("LeftScreen");
			screen3DLR.SetActive (true);
			ElrevanDefines.ELREVAN_3D = true;
			// This runs after the flag is set so the stereo values are recomputed for the new
			// mode. FindObjectOfType needs a StereoController in the scene.
			FindObjectOfType<StereoController>().UpdateStereoValues();

		}
		else if (mode == MODE3D.NONE)
		{
			screen3DLR.SetActive (false);
			screen3DTB.SetActive (false);
			// Zero clears both toggle masks for the flat layout.
			leftEye.GetComponent<CardboardEye> ().toggleCullingMask = 0;
			rightEye.GetComponent<CardboardEye> ().toggleCullingMask = 0;
			screen2D.SetActive (true);
			ElrevanDefines.ELREVAN_3D = false;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		else if (mode == MODE3D.TB)
		{
			screen2D.SetActive (false);
			screen3DLR.SetActive (false);
			leftEye.GetComponent<CardboardEye> ().toggleCullingMask = LayerMask.GetMask("RightScreen");
			rightEye.GetComponent<CardboardEye> ().toggleCullingMask = LayerMask.GetMask("LeftScreen");
			screen3DTB.SetActive (true);
			ElrevanDefines.ELREVAN_3D = true;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
	}
}
