/*
 * Stand-in for the YouTube Data API and YouTube's video hosting: a small HTTP server on 127.0.0.1,
 * answering from a catalogue file (playlists of video ids, and videos with title, description,
 * dimension and media file, relative to the catalogue's folder):
 *   /youtube/v3/playlistItems?playlistId=&maxResults=  the playlist's items (snippet)
 *   /youtube/v3/videos?id=                             the videos' contentDetails.dimension
 *   /vi/ID/default.png                                 a frame of the video, by ffmpeg
 *   /get_video?video_id=&height=                       the URL of the video's stream at that height
 *   /videoplayback/ID/HEIGHT                           the media file
 * and an error status for a request it can't answer.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

public class YoutubeServer : System.IDisposable
{
	HttpListener listener = new HttpListener ();
	JsonNode catalogue;
	string folder;
	public string Address { get; private set; }

	public YoutubeServer (int port, string catalogueFile)
	{
		catalogue = JsonNode.Parse (File.ReadAllText (catalogueFile));
		folder = Path.GetDirectoryName (Path.GetFullPath (catalogueFile));
		Address = "http://127.0.0.1:" + port;
		listener.Prefixes.Add (Address + "/");
		listener.Start ();
		listener.BeginGetContext (Accept, null);
	}

	public static int FreePort ()
	{
		System.Net.Sockets.TcpListener l = new System.Net.Sockets.TcpListener (IPAddress.Loopback, 0);
		l.Start ();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop ();
		return port;
	}

	void Accept (System.IAsyncResult result)
	{
		HttpListenerContext context;
		try {
			context = listener.EndGetContext (result);
			listener.BeginGetContext (Accept, null);
		} catch (System.Exception) {
			return;
		}
		try {
			Answer (context);
		} catch (System.Exception) {
			context.Response.StatusCode = 500;
		}
		try {
			context.Response.Close ();
		} catch (System.Exception) {
		}
	}

	void Answer (HttpListenerContext context)
	{
		string[] path = context.Request.Url.AbsolutePath.Trim ('/').Split ('/');
		System.Collections.Specialized.NameValueCollection query = context.Request.QueryString;
		JsonNode video = catalogue ["videos"] [path.Length > 1 ? path [1] : query ["video_id"] ?? ""];
		if (context.Request.Url.AbsolutePath == "/youtube/v3/playlistItems" && catalogue ["playlists"] [query ["playlistId"] ?? ""] is JsonArray ids) {
			// A maxResults that doesn't parse falls back to 5, the Data API's own default, but no
			// upper bound is checked here.
			int max = int.TryParse (query ["maxResults"], out int m) ? m : 5;
			JsonArray items = new JsonArray ();
			foreach (string id in ids.Select (i => (string)i).Take (max)) {
				JsonNode v = catalogue ["videos"] [id];
				// The default thumbnail here is a PNG frame that this server cuts with ffmpeg at
				// 160 pixels wide, where YouTube's default thumbnail is a 120 by 90 JPEG.
				items.Add (new JsonObject { ["snippet"] = new JsonObject {
						["resourceId"] = new JsonObject { ["videoId"] = id },
						["thumbnails"] = new JsonObject { ["default"] = new JsonObject { ["url"] = Address + "/vi/" + id + "/default.png" } },
						["title"] = (string)v ["title"],
						["description"] = (string)v ["description"],
					} });
			}
			Send (context, 200, "application/json", new JsonObject { ["items"] = items }.ToJsonString ());
		} else if (context.Request.Url.AbsolutePath == "/youtube/v3/videos" && query ["id"] != null) {
			JsonArray items = new JsonArray ();
			foreach (string id in query ["id"].Split (',').Where (i => catalogue ["videos"] [i] != null))
				items.Add (new JsonObject { ["id"] = id, ["contentDetails"] = new JsonObject { ["dimension"] = (string)catalogue ["videos"] [id] ["dimension"] } });
			Send (context, 200, "application/json", new JsonObject { ["items"] = items }.ToJsonString ());
		} else if (path [0] == "vi" && video != null) {
			byte[] png = new com.torvitor.test_bitmap.texture ().getVideoThumbnail (Path.Combine (folder, (string)video ["file"]));
			Send (context, png.Length > 0 ? 200 : 404, "image/png", png);
		} else if (path [0] == "get_video" && video != null) {
			Send (context, 200, "text/plain", Address + "/videoplayback/" + query ["video_id"] + "/" + query ["height"]);
		} else if (path [0] == "videoplayback" && video != null) {
			Send (context, 200, "video/mp4", File.ReadAllBytes (Path.Combine (folder, (string)video ["file"])));
		} else {
			Send (context, 404, "application/json", "{\"error\":{\"code\":404,\"message\":\"Not Found\"}}");
		}
	}

	static void Send (HttpListenerContext context, int status, string type, string text)
	{
		Send (context, status, type, Encoding.UTF8.GetBytes (text));
	}

	static void Send (HttpListenerContext context, int status, string type, byte[] body)
	{
		context.Response.StatusCode = status;
		context.Response.ContentType = type;
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write (body, 0, body.Length);
	}

	public void Dispose ()
	{
		listener.Close ();
	}
}
