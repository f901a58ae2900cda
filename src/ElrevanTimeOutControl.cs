/*
 * Runs a one-shot timeout as a coroutine that ticks once a second. Callers poll GetTimeOutFlag and
 * can cancel with StopTimeOutTimer, which also clears both flags.
 */
using UnityEngine;
using System.Collections;

public class ElrevanTimeOutControl : MonoBehaviour
{
	private bool timeOutFlag = false;
	public int timeOutSecond = 5;

	bool startTimeOut = false;

	IEnumerator StartTimeOutTimer()
	{
		int time=0;
		timeOutFlag = false;
		startTimeOut = true;
		Debug.Log ("StartTimeOutTimer");
		
		while (true) {
			yield return new WaitForSeconds (1.0f);
			time++;
			
			if(ElrevanDefines.ELREVAN_DEBUG) {
				Debug.Log ("Timeout timer = "+time);	
			}
			if( startTimeOut == true) {
				// With timeOutSecond 5, the flag is set at about 5 s and the loop ends a second
				// later. With 0, the loop ends after one tick without setting it.
				if (time == timeOutSecond) {
					Debug.Log ("TimeOut!!");	
					timeOutFlag = true;
				}
			}
			if (time == timeOutSecond+1) {
				break;
			}
		}
		
		startTimeOut = false;
		
	}
	
	public void StartTimeOut() {
		
		// Started by name so that StopCoroutine with the same string can stop it.
		StartCoroutine ("StartTimeOutTimer");
		
	}
	public void StopTimeOutTimer() {
	Debug.Log ("StopTimeOutTimer");
	StopCoroutine ("StartTimeOutTimer");
	timeOutFlag = false;
	startTimeOut = false;

	}
	
	public bool GetTimeOutFlag ()
	{
		return timeOutFlag;
	}

	public bool GetStartTimeOutFlag ()
	{
		return startTimeOut;
	}


}
