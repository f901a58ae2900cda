/*
 * Stand-in for the Cardboard SDK's CardboardHead: turns its transform with the head pose while
 * trackRotation is on.
 */
using UnityEngine;

public class CardboardHead : MonoBehaviour
{
	public bool trackRotation = true;
	public bool trackPosition = true;

	void Update ()
	{
		if (trackRotation)
			transform.localEulerAngles = Cardboard.SDK.HeadPose.Orientation.eulerAngles;
	}
}
