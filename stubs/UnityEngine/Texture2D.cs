/*
 * Stand-in for Unity's Texture2D: LoadImage takes PNG data and reads its size from the header; no
 * picture is decoded.
 */
namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width;
		public int height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage (byte[] data)
		{
			byte[] png = { 137, 80, 78, 71, 13, 10, 26, 10 };
			if (data == null || data.Length < 24 || !System.Linq.Enumerable.SequenceEqual (png, System.Linq.Enumerable.Take (data, 8)))
				return false;
			width = data [16] << 24 | data [17] << 16 | data [18] << 8 | data [19];
			height = data [20] << 24 | data [21] << 16 | data [22] << 8 | data [23];
			return true;
		}
	}
}
