/*
 * Stand-in for Unity's FullScreenMovieControlMode.
 */
namespace UnityEngine
{
	public enum FullScreenMovieControlMode
	{
		Full,
	}
}
