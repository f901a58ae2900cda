/*
 * Stand-in for Unity's AndroidJavaClass: the C# class with the Java class's full name, for its
 * static members.
 */
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (FindClass (className), null)
		{
		}
	}
}
