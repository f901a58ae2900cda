/*
 * Hides the gaze pointer and circle after SetTimerForDis seconds without activity and brings them
 * back on head movement. A self-restarting coroutine samples the Cardboard head orientation every
 * SetTimerForScan seconds, and Update starts it again whenever bHeadM shows that the last run has
 * finished, so only one sample is pending at a time. Head movement above 4 degrees, or gaze on
 * tagged objects, pushes the hide deadline back. Once the pointer is hidden (static tirggerStatus
 * is true), movement above SetDistance or the static wakeupNow flag shows it again.
 */
using UnityEngine;
using System.Collections;

public class gazePointDisappear : MonoBehaviour {

	public GameObject PointOBJ;
	public GameObject CircleOBJ;

	public float SetTimerForDis = 3.0f;
	public float SetTimerForScan = 0.2f;
	public float SetDistance = 5.0f;
	
	public bool disappearAvailble = true;
	private bool bHeadM = false;
	private bool flag = false;

	private float fCurrentLokkTime;
    private Vector3 preRotation;
    private Vector3 currRotation;
	public static bool tirggerStatus = false ;
	public static bool wakeupNow = false ;


	/// <summary>
	/// Folds a wrapped angle difference into the range 0 to 180, e.g. 350 becomes 10.
	/// </summary>
	private float foldAngle(float a)
    {
       if(a>180.0f){
               return (360-a);
       }
       else{
           return a;
       }
    }

    private bool calmoveBig(Vector3 a, Vector3 b)
    {
        float x, y, dist;

        x = foldAngle(Mathf.Abs(a.x - b.x));
        y = foldAngle(Mathf.Abs(a.y - b.y));
        dist = Mathf.Sqrt(x*x + y*y);
		aa = x;
		bb = y;
		cc = dist;

        if (dist > SetDistance) {
		return true;
	}
        return false;
    }

	private float calmove(Vector3 a, Vector3 b)
	{
		float x, y, dist;

		x = foldAngle(Mathf.Abs(a.x - b.x));
		y = foldAngle(Mathf.Abs(a.y - b.y));
		// The pitch and yaw differences combine into one distance in degrees: 3 and 4 give 5,
		// which does not exceed a SetDistance of 5.
		dist = Mathf.Sqrt(x*x + y*y);
		aa = x;
		bb = y;
		cc = dist;

		return dist;

	}

	public float aa;
	public float bb;
	public float cc;

	public void wakeupPoint()
	{
		PointOBJ.GetComponent<MeshRenderer>().gameObject.SetActive(true);
		CircleOBJ.SetActive(true);
		// Showing the pointer again restarts the hide deadline and sets flag so that Update's hide
		// check runs again.
		fCurrentLokkTime = Time.realtimeSinceStartup + SetTimerForDis;
		flag = true;
		tirggerStatus = false ;

	}

	IEnumerator upHeadMove() {
		yield return new WaitForSeconds(SetTimerForScan);
		Cardboard.SDK.UpdateState();
		currRotation = Cardboard.SDK.HeadPose.Orientation.eulerAngles;
		float fmove = calmove(preRotation, currRotation);
		if (tirggerStatus && fmove > SetDistance ) {
			
			wakeupPoint();
		}
		if (!tirggerStatus && fmove > 4) {
			fCurrentLokkTime = Time.realtimeSinceStartup + SetTimerForDis;
		}
		if (GazeInputModule.gazeTagStatic == "continueTag" || GazeInputModule.gazeTagStatic == "NormalButton") {
			fCurrentLokkTime = Time.realtimeSinceStartup + SetTimerForDis;
		}
		if (wakeupNow) {
			
			wakeupPoint ();
			wakeupNow = false;
		}
		preRotation = currRotation ;
		bHeadM = true;
	}

	void Start () 
	{
		

		Cardboard.SDK.UpdateState();
		preRotation = Cardboard.SDK.HeadPose.Orientation.eulerAngles;
		fCurrentLokkTime = Time.realtimeSinceStartup + SetTimerForDis;
		flag = true;
		bHeadM = true;

		tirggerStatus = false ;
		wakeupNow = false;
	}
	
	
	void Update () 
	{
		if (bHeadM) {
			StartCoroutine ("upHeadMove");
			bHeadM = false;
		}
		if (disappearAvailble) {
			if (Time.realtimeSinceStartup > fCurrentLokkTime && flag) {
				PointOBJ.GetComponent<MeshRenderer> ().gameObject.SetActive (false);
				CircleOBJ.SetActive (false);
				tirggerStatus = true;
				flag = false;
			}
		}



	}




	void OnGUI(){

	}
}
