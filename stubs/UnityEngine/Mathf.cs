/*
 * Stand-in for Unity's Mathf: the functions the scripts call.
 */
namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Sin (float f)
		{
			return (float)System.Math.Sin (f);
		}

		public static float Cos (float f)
		{
			return (float)System.Math.Cos (f);
		}

		public static float Sqrt (float f)
		{
			return (float)System.Math.Sqrt (f);
		}

		public static float Abs (float f)
		{
			return System.Math.Abs (f);
		}

		public static int CeilToInt (float f)
		{
			return (int)System.Math.Ceiling (f);
		}

		public static float Clamp01 (float value)
		{
			return value < 0f ? 0f : value > 1f ? 1f : value;
		}

		public static float Repeat (float t, float length)
		{
			float r = t - (float)System.Math.Floor (t / length) * length;
			// When rounding makes r reach length, as with t = -0.000001 and length 360, this gives
			// 0, where Unity clamps and gives 360.
			return r >= length ? 0f : r;
		}
	}
}
