/*
 * Shows a smoothed frame time, the frame rate and the screen resolution as on-screen labels,
 * toggled with the U key; the Escape key quits the application.
 */
using UnityEngine;


using monoflow;



public class FPSDisplay : MonoBehaviour

{



	float deltaTime = 0.0f;

	public MPMP player;
	bool GuiEnable = true;
	int frameCount =100 ;
	GUIStyle gs = new GUIStyle();

	void Start () {

	}



	// Update is called once per frame

	void Update () {

		// Exponential average with a weight of 0.1: from 0.016 s, a 0.026 s frame gives 0.016 +
		// 0.001 = 0.017 s.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
		if (Input.GetKeyDown ("u")) {
			GuiEnable =!GuiEnable;



		}


		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();

	}




	void OnGUI()

	{
		
		if (!GuiEnable)
			return;
		float msec = deltaTime * 1000.0f;

		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec,fps);
		gs.fontSize = 50;

		gs.normal.textColor = Color.white;
		GUI.Label(new Rect(50, 50, 200,50), text,gs);



		text = string.Format("Resolution = {0:0.} X {1:0.}", Screen.width,Screen.height);
		GUI.Label(new Rect(50, 100, 200,50), text,gs);



	}
	}
