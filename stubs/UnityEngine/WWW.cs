/*
 * Stand-in for Unity's WWW: a GET over HttpClient. isDone turns true when the answer is in; text is
 * empty and error set when the request fails.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient ();
		volatile bool done;
		public byte[] bytes = new byte[0];
		public string error;

		public WWW (string url)
		{
			Task.Run (async () => {
				try {
					using (HttpResponseMessage response = await client.GetAsync (url)) {
						bytes = await response.Content.ReadAsByteArrayAsync ();
						if (!response.IsSuccessStatusCode)
							error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				} catch (System.Exception e) {
					error = e.Message;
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
