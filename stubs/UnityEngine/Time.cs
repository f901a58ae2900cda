/*
 * Stand-in for Unity's Time: the Engine's clock, which the host moves each frame, in real time or
 * by a given step.
 */
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }

		public static float realtimeSinceStartup {
			get { return time; }
		}
	}
}
