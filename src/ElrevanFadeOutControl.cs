/*
 * Fades a full-view image between transparent and opaque in 20 alpha steps of 0.05, with a wait of
 * one-twentieth of the configured duration before each step. Callers run StartFadeOut or
 * StartFadeIn with StartCoroutine and poll GetFadeEndFlag. Both coroutines clear that flag when
 * they start and set it once alpha reaches its end. StopFade hides the overlay and marks the fade
 * as ended.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ElrevanFadeOutControl : MonoBehaviour {

	public GameObject fadeOutObj ;
	public GameObject fadeOutImage ;
	public float fadeOutDuration = 0.5f ;	
	public float fadeInDuration = 0.5f ;	
	private Color tmpColor ;
	private float fadeOutStep = 0 ;
	private float fadeInStep = 0 ;
	private bool fadeEndFlag= false;

	// Use this for initialization
	void Start () {
		// The steps are computed only once, here, so later changes to the durations have no
		// effect. With 0.5 s each wait is 0.025 s, and 20 waits add up to 0.5 s.
		fadeOutStep =fadeOutDuration * 0.05f;
		fadeInStep =fadeInDuration * 0.05f;
	}

	// Update is called once per frame
	void Update () {
		
	}


	public bool GetFadeEndFlag()
	{
		return fadeEndFlag;
	}
		

	public IEnumerator StartFadeOut()
	{
		Debug.Log ("StartFadeOut");
		tmpColor = fadeOutImage.GetComponent<Image> ().color;
		tmpColor.a = 0f;
		fadeOutImage.GetComponent<Image> ().color = tmpColor;
		fadeOutObj.SetActive (true);
		fadeEndFlag= false;
		while (true) {
			yield return new WaitForSeconds (fadeOutStep);
			tmpColor = fadeOutImage.GetComponent<Image> ().color;
			tmpColor.a = tmpColor.a + 0.05f;
			fadeOutImage.GetComponent<Image> ().color = tmpColor;
			if (tmpColor.a >= 1) {
				Debug.Log ("fade to out end");
				fadeEndFlag = true;
				break;
			}

		}
	}


	public IEnumerator StartFadeIn()
	{
		Debug.Log ("StartFadeIn");
		tmpColor = fadeOutImage.GetComponent<Image> ().color;
		tmpColor.a = 1f;
		fadeOutImage.GetComponent<Image> ().color = tmpColor;
		fadeOutObj.SetActive (true);
		fadeEndFlag= false;
		while (true) {
			yield return new WaitForSeconds (fadeInStep);
			tmpColor = fadeOutImage.GetComponent<Image> ().color;
			tmpColor.a = tmpColor.a - 0.05f;
			fadeOutImage.GetComponent<Image> ().color = tmpColor;
			if (tmpColor.a <= 0) {
				Debug.Log ("fade to in end");
				fadeEndFlag = true;
				break;
			}

		}
	}

	public void StopFade()
	{
		tmpColor = fadeOutImage.GetComponent<Image> ().color;
		tmpColor.a = 0f;
		fadeOutObj.SetActive (false);
		fadeEndFlag = true;
	}

}
