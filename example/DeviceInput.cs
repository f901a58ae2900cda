/*
 * The phone's input, a line each, as the start program reads it from standard input:
 *   key NAME          a key or button down in the next frame (Escape, LeftArrow, Submit, Mouse0, u ...)
 *   gaze NAME [F]     look at the active object NAME, at F (0 to 1) along it; gaze none looks at nothing
 *   head PITCH YAW    the phone's orientation in degrees
 *   orient NAME       the device orientation (LandscapeLeft, Portrait ...)
 *   wait SECONDS      let that much time pass before the next line
 *   screen            print the active objects and the GUI labels
 *   quit              quit the app
 */
using System.Globalization;
using UnityEngine;

public static class DeviceInput
{
	/// <summary>Carries out one line; returns how long to wait before the next.</summary>
	public static float Apply (string line)
	{
		string[] words = line.Trim ().Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return 0f;
		switch (words [0]) {
		case "key":
			Engine.PressKey (words [1]);
			break;
		case "gaze":
			GameObject target = words [1] == "none" ? null : Engine.Find (words [1]);
			if (target == null && words [1] != "none")
				System.Console.WriteLine ("gaze: no active object named " + words [1]);
			GazeInputModule.GazeAt (target, words.Length > 2 ? Number (words [2]) : 0.5f);
			break;
		case "head":
			Cardboard.SetDevicePose (Number (words [1]), Number (words [2]));
			break;
		case "orient":
			Engine.deviceOrientation = (DeviceOrientation)System.Enum.Parse (typeof(DeviceOrientation), words [1]);
			break;
		case "wait":
			return Number (words [1]);
		case "screen":
			System.Console.Write (Engine.PrintScreen ());
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			System.Console.WriteLine ("unknown input: " + line);
			break;
		}
		return 0f;
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}
}
