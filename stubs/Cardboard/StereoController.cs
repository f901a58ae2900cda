/*
 * Stand-in for the Cardboard SDK's StereoController. Recomputing the stereo cameras is the
 * renderer's part, which is plain here.
 */
using UnityEngine;

public class StereoController : MonoBehaviour
{
	public void UpdateStereoValues ()
	{
	}
}
