/*
 * Stand-in for Unity's WaitForSeconds: a coroutine that yields it resumes after that many seconds.
 */
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
