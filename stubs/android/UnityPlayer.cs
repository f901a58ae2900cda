/*
 * Stand-in for the Android class com.unity3d.player.UnityPlayer: the current activity, which the
 * scripts only hand on as a context.
 */
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static object currentActivity = new object ();
	}
}
