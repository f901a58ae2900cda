/*
 * Stand-in for the app's Android plug-in class com.torvitor.test_bitmap.texture: the video files of
 * the phone's storage, here the files under storageFolder (a setting of the host), and a video's
 * thumbnail as PNG bytes, a frame taken by ffmpeg; empty when there is none.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace com.torvitor.test_bitmap
{
	public class texture
	{
		/// <summary>The folder that stands for the phone's storage.</summary>
		public static string storageFolder = "storage";
		static string[] videoExtensions = { ".mp4", ".m4v", ".mkv", ".webm", ".3gp", ".avi", ".mov" };
		object context;
		string[] videoPaths = new string[0];

		public void setContext (object context)
		{
			this.context = context;
		}

		public void proProcessVideoPath ()
		{
			videoPaths = !Directory.Exists (storageFolder) ? new string[0] : Directory.GetFiles (Path.GetFullPath (storageFolder), "*", SearchOption.AllDirectories)
				.Where (f => videoExtensions.Contains (Path.GetExtension (f).ToLowerInvariant ())).ToArray ();
		}

		public string[] getVideoPath ()
		{
			return videoPaths;
		}

		public byte[] getVideoThumbnail (string path)
		{
			try {
				ProcessStartInfo info = new ProcessStartInfo ("ffmpeg", new[] { "-v", "error", "-i", path, "-frames:v", "1", "-vf", "scale=160:-2", "-f", "image2pipe", "-c:v", "png", "-" });
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				using (Process p = Process.Start (info)) {
					MemoryStream png = new MemoryStream ();
					System.Threading.Tasks.Task err = p.StandardError.BaseStream.CopyToAsync (Stream.Null);
					p.StandardOutput.BaseStream.CopyTo (png);
					p.WaitForExit ();
					return p.ExitCode == 0 ? png.ToArray () : new byte[0];
				}
			} catch (System.Exception e) {
				UnityEngine.Debug.Log ("ffmpeg: " + e.Message);
				return new byte[0];
			}
		}
	}
}
