/*
 * Stand-in for the YoutubeExtractor library: RequestVideo asks the video host (here the YouTube
 * stand-in, stubs/youtube/) for the URL of a video's stream at a height, and returns it; null when
 * it can't be had.
 */
using System.Net.Http;
using UnityEngine;

namespace YoutubeExtractor
{
	public class YoutubeVideo
	{
		public static YoutubeVideo Instance;
		/// <summary>The video host's address; the start program and the tests point it at the stand-in.</summary>
		public static string address = "https://www.youtube.com";
		static HttpClient client = new HttpClient ();

		public YoutubeVideo ()
		{
			Instance = this;
		}

		public string RequestVideo (string id, int quality)
		{
			try {
				return client.GetStringAsync (address + "/get_video?video_id=" + System.Uri.EscapeDataString (id) + "&height=" + quality).Result;
			} catch (System.Exception e) {
				Debug.Log ("RequestVideo failed: " + e.GetBaseException ().Message);
				return null;
			}
		}
	}
}
