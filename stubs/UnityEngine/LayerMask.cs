/*
 * Stand-in for Unity's LayerMask over the layer names that the host registers.
 */
namespace UnityEngine
{
	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}

		public static int NameToLayer (string layerName)
		{
			return System.Array.IndexOf (Engine.layerNames, layerName);
		}

		public static int GetMask (params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) {
				if (NameToLayer (n) >= 0)
					mask |= 1 << NameToLayer (n);
			}
			return mask;
		}
	}
}
