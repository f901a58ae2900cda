/*
 * Stand-in for Unity's WWW: a GET over HttpClient. isDone turns true when the answer is in; text is
 * empty when the request fails.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient ();
		volatile bool done;
		byte[] bytes = new byte[0];

		public WWW (string url)
		{
			Task.Run (async () => {
				try {
					using (HttpResponseMessage response = await client.GetAsync (url))
						bytes = await response.Content.ReadAsByteArrayAsync ();
				} catch (System.Exception) {
				}
				done = true;
			});
		}

		public bool isDone {
			get { return done; }
		}

		public string text {
			get { return System.Text.Encoding.UTF8.GetString (bytes); }
		}

		public void LoadImageIntoTexture (Texture2D tex)
		{
			tex.LoadImage (bytes);
		}
	}
}
