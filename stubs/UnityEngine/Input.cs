/*
 * Stand-in for Unity's Input: the keys, buttons and mouse buttons that the host pressed before this
 * frame read as down for this frame, and the device orientation that the host set.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<string> pressed = new HashSet<string> ();
		static HashSet<string> down = new HashSet<string> ();

		public static DeviceOrientation deviceOrientation { get; internal set; }

		internal static void Press (string name)
		{
			pressed.Add (name);
		}

		internal static void NextFrame ()
		{
			down = pressed;
			pressed = new HashSet<string> ();
		}

		internal static void Clear ()
		{
			pressed.Clear ();
			down.Clear ();
			deviceOrientation = DeviceOrientation.Unknown;
		}

		public static bool GetKeyDown (string name)
		{
			return down.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return down.Contains (key.ToString ());
		}

		public static bool GetButtonDown (string buttonName)
		{
			return down.Contains (buttonName);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return down.Contains ("Mouse" + button);
		}
	}
}
