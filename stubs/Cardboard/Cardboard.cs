/*
 * Stand-in for the Cardboard VR SDK's Cardboard object: the head pose from the device (which the
 * host sets), recentering, and the settings the scripts change. The renderer is plain: the stereo
 * screen scale, distortion correction and VR mode are only kept.
 */
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	public enum DistortionCorrectionMethod
	{
		Native,
		Unity,
	}

	static Cardboard sdk;
	static Vector3 device;
	float recenterYaw;
	public float StereoScreenScale = 1f;
	public DistortionCorrectionMethod DistortionCorrection = DistortionCorrectionMethod.Native;
	public bool VRModeEnabled = true;

	public static Cardboard SDK {
		get {
			if (!sdk)
				sdk = FindObjectOfType<Cardboard> ();
			if (!sdk)
				sdk = new GameObject ("Cardboard", typeof(Cardboard)).GetComponent<Cardboard> ();
			return sdk;
		}
	}

	/// <summary>Host-facing: the phone's orientation, as its sensors would give it.</summary>
	public static void SetDevicePose (float pitch, float yaw)
	{
		device = new Vector3 (pitch, yaw, 0f);
	}

	public Pose3D HeadPose {
		get { return new Pose3D (Quaternion.Euler (device.x, device.y - recenterYaw, 0f)); }
	}

	public void UpdateState ()
	{
	}

	public void Recenter ()
	{
		recenterYaw = device.y;
	}

	public static void setRecenter ()
	{
		SDK.Recenter ();
	}
}
