/*
 * Switches between two scene roots: each switch turns one root off and the other on. In debug
 * builds the m and n keys trigger the same switches.
 */
using UnityEngine;

public class ElrevanSceneController : MonoBehaviour {
	
	public GameObject videoSelectScene;
	public GameObject videoPlayScene;
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
		if (ElrevanDefines.ELREVAN_DEBUG) {
			if (Input.GetKeyDown ("m")) {
				ChangeToVideoSelect ();
			}
			if (Input.GetKeyDown ("n")) {
				ChangeToVideoPlay ();
			}
		}
	}

	public void ChangeToVideoSelect ()
	{
		Debug.Log ("ChangeToVideoSelect");
		videoPlayScene.SetActive (false);
		videoSelectScene.SetActive (true);
		
	}
	
	public void ChangeToVideoPlay ()
	{
		Debug.Log ("ChangeToVideoPlay");
		videoSelectScene.SetActive (false);
		videoPlayScene.SetActive (true);
	}
	
}
