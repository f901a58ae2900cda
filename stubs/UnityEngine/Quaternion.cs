/*
 * Stand-in for Unity's Quaternion, kept as Euler angles only, read back in 0-360.
 */
namespace UnityEngine
{
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { angles = new Vector3 (Mathf.Repeat (x, 360f), Mathf.Repeat (y, 360f), Mathf.Repeat (z, 360f)) };
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		public Vector3 eulerAngles {
			get { return angles; }
		}
	}
}
