/*
 * Stand-in for the Cardboard SDK's CardboardEye: the layers this eye's camera toggles. Nothing is
 * rendered.
 */
using UnityEngine;

public class CardboardEye : MonoBehaviour
{
	public LayerMask toggleCullingMask;
}
