/*
 * Judges internet access by pinging the host at pingAddress, polling every 0.2 s and giving up after about
 * two seconds. TestConnection runs as a coroutine and sets testConnectionEnd when it finishes.
 * GetNetworkConnection combines the platform's reachability setting with the last ping result,
 * which stays false until a test has run.
 */
using UnityEngine;
using System.Collections;

public class ElrevanNetworkTestControl : MonoBehaviour {


	private bool thereIsConnection;		
	private bool testConnectionEnd;		
	public string pingAddress = "8.8.8.8";
	
	public IEnumerator TestConnection() 
	{
		float timeTaken = 0.0f;
		const float maxTime = 2.0f;

		testConnectionEnd = false;

		Ping testPing = new Ping(pingAddress);
		timeTaken = 0;
		while (!testPing.isDone)
		{
			yield return new WaitForSeconds (0.2f);
			timeTaken += 0.2f;
			if(ElrevanDefines.ELREVAN_DEBUG)
				Debug.Log(timeTaken.ToString());
			if(timeTaken > maxTime)
			{	
				thereIsConnection=false;
				break;
			}
		}
		if (timeTaken < maxTime) 
		{
			thereIsConnection=testPing.time>=0;
		}
		Debug.Log("internet connection = "+thereIsConnection);
		testConnectionEnd = true;
	}



	public bool GetTestConnectionEnd()
	{
		return testConnectionEnd;
	}

	public bool GetNetworkConnection()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) 
		{
			return thereIsConnection;
		}
		else
		{
			Debug.Log("3g/4g or wifi conneciton setting is disabled");
			return false;
		}
	}
}
