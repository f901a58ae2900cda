/*
 * Stand-in for the Cardboard SDK's Pose3D: an orientation.
 */
using UnityEngine;

public class Pose3D
{
	public Quaternion Orientation { get; private set; }

	public Pose3D (Quaternion orientation)
	{
		Orientation = orientation;
	}
}
