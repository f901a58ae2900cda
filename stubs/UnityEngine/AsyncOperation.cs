/*
 * Stand-in for Unity's AsyncOperation of a scene load: the scene is ready at once and activates at
 * the end of the first frame in which allowSceneActivation is true.
 */
namespace UnityEngine
{
	public class AsyncOperation
	{
		internal int scene;
		public bool allowSceneActivation = true;

		internal AsyncOperation (int scene)
		{
			this.scene = scene;
		}
	}
}
