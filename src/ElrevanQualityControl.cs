/*
 * Keeps the frame rate near AutoFramRate by moving the Cardboard StereoScreenScale in 0.02 steps
 * between 0.6 and 1.0, and offers fixed presets that turn automatic mode off. Update keeps a
 * smoothed frame time and starts one AutoQulityUpdate coroutine whenever both auto flags are set.
 * That coroutine samples the frame rate after FrameScanTime, then adjusts the scale or has Update
 * average five frames, and sets AutoQulityUpdateStart to schedule the next scan. Scans run every
 * 60 s once the rate is judged stable and every 0.2 s otherwise.
 */
using UnityEngine;
using System.Collections;

public class ElrevanQualityControl : MonoBehaviour {

	public enum QUALITY_CHANGE
	{
		QUALITY_UP = 0,
		QUALITY_DOWN,
		QUALITY_STANDARD,
		QUALITY_SMOOTH,
		QUALITY_SPEED,
		QUALITY_AUTO,
	};
		

	/// <summary>
	/// Moving average of Time.deltaTime: each frame moves it a tenth of the way toward the newest
	/// value, so 1/deltaTime is a smoothed frame rate.
	/// </summary>
	private float deltaTime = 0.0f;        
	private bool CountFPSflag = false;      
	private float CountFPS = 0;             
	private int CountNumber = 0;            
	private bool AutoQulityUpdateFlag = false;  
	private bool AutoQulityUpdateStart = false; 
	public float AutoFramRate = 45;         //Ideal FPS for comfort
	public float FrameScanTime = 0.3f;      
	private float FastScaneTime = 0.2f;     
	
	void Start()
	{
		// Start replaces any Inspector value of FrameScanTime with the fast interval.
		FrameScanTime = FastScaneTime;
	}
	
	void Update()
	{
		if (ElrevanDefines.ELREVAN_DEBUG) 
		{
			if(Input.GetKeyDown("-"))
			{
				ChangeQuality(QUALITY_CHANGE.QUALITY_DOWN);
			}
			if(Input.GetKeyDown("="))
			{
				ChangeQuality(QUALITY_CHANGE.QUALITY_UP);
			}
			if(Input.GetKeyDown("/"))
			{
				ChangeQuality(QUALITY_CHANGE.QUALITY_STANDARD);
			}
			if(Input.GetKeyDown("."))
			{
				ChangeQuality(QUALITY_CHANGE.QUALITY_SMOOTH);
			}
			if(Input.GetKeyDown(","))
			{
				ChangeQuality(QUALITY_CHANGE.QUALITY_SPEED);
			}
			if(Input.GetKeyDown("a"))
			{
					FindObjectOfType<StereoController>().UpdateStereoValues();
			}
		}
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		
		if(CountFPSflag)
		{
			float fps = 1f/deltaTime;
			// Sums how far each of five frames is from the target. A total of at least -5 means
			// the rate averaged no more than 1 fps below the target.
			CountFPS = CountFPS + (fps - AutoFramRate);

			CountNumber++;
			Debug.Log(CountNumber + " FPS : " + fps);
			Debug.Log(CountNumber + " COUNTFPS : " + CountFPS);
			if(CountNumber>=5)
			{
				if(CountFPS >= -5)
				{
					Debug.Log("It Stable");
					FrameScanTime = 60;
				}
				else
				{
					Debug.Log("It NOT Stable");
					FrameScanTime = FastScaneTime;
				}
				CountFPSflag = false;
				AutoQulityUpdateStart = true;
			}
		}
		if(AutoQulityUpdateFlag&&AutoQulityUpdateStart)
		{
			StartCoroutine("AutoQulityUpdate");
			// The flag is cleared right away so only one scan coroutine is pending at a time.
			AutoQulityUpdateStart=false;
		}
	}
	
	private IEnumerator AutoQulityUpdate()
	{
		yield return new WaitForSeconds(FrameScanTime);
		// Auto mode may have been turned off during the wait; if so, the scan does nothing and
		// schedules no further scan.
		if(AutoQulityUpdateFlag)
		{
			float fps = 1f/deltaTime;
			if(fps > AutoFramRate)
			{
				// The exact comparison works because raising the scale clamps it to exactly 1.0.
				if(Cardboard.SDK.StereoScreenScale == 1f)
				{
					FrameScanTime = 60;
					Debug.Log("BigFps and Good Qulity");
				}
				else
				{
					FrameScanTime = FastScaneTime;
					ChangeQuality(QUALITY_CHANGE.QUALITY_UP);
					Debug.Log("FPS : " + fps);
					Debug.Log("CLICK QUALITY_CHANGE.QUALITY_UP");
				}
				AutoQulityUpdateStart = true;
			}
			else if(fps >= AutoFramRate - 1.0f)
			{
				CountNumber = 0;
				CountFPS = 0;
				Debug.Log("FPS : " + fps);
				Debug.Log("Go To cheeck 5 times FPS");
				CountFPSflag = true;
			}
			else
			{
			    FrameScanTime = FastScaneTime;
				ChangeQuality(QUALITY_CHANGE.QUALITY_DOWN);
				Debug.Log("FPS : " + fps);
				Debug.Log("CLICK QUALITY_CHANGE.QUALITY_DOWN");
				AutoQulityUpdateStart = true;
			}
		}
	}
	
	public void ChangeQuality(QUALITY_CHANGE change)
	{
		
		if(change == QUALITY_CHANGE.QUALITY_UP)
		{
			Cardboard.SDK.StereoScreenScale =  Cardboard.SDK.StereoScreenScale + 0.02f > 1.0f? 1.0f : Cardboard.SDK.StereoScreenScale + 0.02f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		else if(change == QUALITY_CHANGE.QUALITY_DOWN)
		{
			Cardboard.SDK.StereoScreenScale =  Cardboard.SDK.StereoScreenScale - 0.02f < 0.6f? 0.6f : Cardboard.SDK.StereoScreenScale - 0.02f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
			// At the floor, automatic mode turns itself off, so the scale stays at 0.6 until
			// another change is requested.
			if(Cardboard.SDK.StereoScreenScale < 0.61f)
			{
				AutoQulityUpdateFlag = false;
			}
		}
		else if(change == QUALITY_CHANGE.QUALITY_STANDARD)
		{
			AutoQulityUpdateFlag = false;
			Cardboard.SDK.StereoScreenScale =  1.0f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		else if(change == QUALITY_CHANGE.QUALITY_SMOOTH)
		{
			AutoQulityUpdateFlag = false;
			Cardboard.SDK.StereoScreenScale =  0.8f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		else if(change == QUALITY_CHANGE.QUALITY_SPEED)
		{
			AutoQulityUpdateFlag = false;
			Cardboard.SDK.StereoScreenScale =  0.6f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
		}
		else if(change == QUALITY_CHANGE.QUALITY_AUTO)
		{
			Cardboard.SDK.StereoScreenScale =  1.0f;
			FindObjectOfType<StereoController>().UpdateStereoValues();
			FrameScanTime = FastScaneTime;
			// A scan still waiting from an earlier auto mode would run beside the new one.
			StopCoroutine("AutoQulityUpdate");
			AutoQulityUpdateFlag = true;
			AutoQulityUpdateStart = true;
		}
	}


	// Debug
	
	void OnGUI()
	{
		if (ElrevanDefines.ELREVAN_DEBUG) 
		{
			GUIStyle style = new GUIStyle();
			
			style.fontSize = 50;
			style.normal.textColor = Color.white;
			float fps = 1.0f / deltaTime;
			float ms = deltaTime * 1000.0f;
			string text = string.Format("{0:0.0} ms ({1:0.} fps)", ms, fps);
			GUI.Label(new Rect(50f, 50f, 200, 50), text, style);
			
			GUI.Label(new Rect(50f, 100f, 200, 50), Cardboard.SDK.StereoScreenScale + "", style);
		}
	}

}
