/*
 * Stand-in for Unity's FullScreenMovieScalingMode.
 */
namespace UnityEngine
{
	public enum FullScreenMovieScalingMode
	{
		Fill,
	}
}
