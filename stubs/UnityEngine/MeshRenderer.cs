/*
 * Stand-in for Unity's MeshRenderer: whether the object is drawn. The renderer itself is plain.
 */
namespace UnityEngine
{
	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}
}
