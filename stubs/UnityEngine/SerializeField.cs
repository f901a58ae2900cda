/*
 * Stand-in for Unity's SerializeField attribute: the host sets such a field as the Inspector would.
 */
namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}
}
