/*
 * Stand-in for Unity's AndroidJNI: there is no Java VM to attach a thread to, so both calls do
 * nothing.
 */
namespace UnityEngine
{
	public static class AndroidJNI
	{
		public static int AttachCurrentThread ()
		{
			return 0;
		}

		public static int DetachCurrentThread ()
		{
			return 0;
		}
	}
}
