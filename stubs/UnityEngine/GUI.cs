/*
 * Stand-in for Unity's GUI: Label records its text for the screen print of this frame.
 */
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label (Rect position, string text, GUIStyle style)
		{
			Engine.guiLabels.Add (text);
		}
	}
}
