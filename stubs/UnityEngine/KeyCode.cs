/*
 * Stand-in for Unity's KeyCode: the key codes that the scripts name.
 */
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape,
		LeftArrow,
		RightArrow,
	}
}
