/*
 * Stand-in for Unity's Screen: the size of the phone's screen.
 */
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}
}
