/*
 * Stand-in for Unity's Handheld: the device's full-screen movie player, which here prints what it
 * would play and returns at once.
 */
namespace UnityEngine
{
	public static class Handheld
	{
		public static bool PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log ("PlayFullScreenMovie: " + path);
			return true;
		}
	}
}
