/*
 * Stand-in for the monoflow MPMP media player. Load reads the duration of videoPath (a file or an
 * http URL) with ffprobe on a worker, then in a later frame calls OnLoaded and starts playing
 * (OnPlay), or calls OnError when it can't be read. The position moves with time while playing and
 * OnPlaybackCompleted comes at the end. No picture or sound: the renderer is plain.
 */
using System.Diagnostics;
using System.Globalization;
using System.Threading.Tasks;
using UnityEngine;

namespace monoflow
{
	public class MPMP : MonoBehaviour
	{
		public string videoPath;
		public float volume = 1f;
		public System.Action<MPMP> OnLoaded;
		public System.Action<MPMP> OnPlay;
		public System.Action<MPMP> OnPause;
		public System.Action<MPMP> OnError;
		public System.Action<MPMP> OnPixelBufferError;
		public System.Action<MPMP> OnPlaybackCompleted;

		Task<double> probe;
		double duration;
		double position;
		bool loaded;
		bool playing;
		bool paused;

		public void Load ()
		{
			string path = videoPath;
			loaded = playing = paused = false;
			position = duration = 0;
			probe = Task.Run (() => ProbeDuration (path));
		}

		static double ProbeDuration (string path)
		{
			try {
				ProcessStartInfo info = new ProcessStartInfo ("ffprobe", new[] { "-v", "error", "-show_entries", "format=duration", "-of", "default=nw=1:nk=1", path });
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				using (Process p = Process.Start (info)) {
					string output = p.StandardOutput.ReadToEnd ();
					p.WaitForExit ();
					return double.TryParse (output.Trim (), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : -1;
				}
			} catch (System.Exception e) {
				UnityEngine.Debug.Log ("ffprobe: " + e.Message);
				return -1;
			}
		}

		void Update ()
		{
			if (probe != null && probe.IsCompleted) {
				double d = probe.Result;
				probe = null;
				if (d <= 0) {
					OnError?.Invoke (this);
					return;
				}
				duration = d;
				loaded = true;
				OnLoaded?.Invoke (this);
				Play ();
			}
			if (playing) {
				position += Time.deltaTime;
				if (position >= duration) {
					position = duration;
					playing = false;
					OnPlaybackCompleted?.Invoke (this);
				}
			}
		}

		public void Play ()
		{
			if (!loaded)
				return;
			playing = true;
			paused = false;
			OnPlay?.Invoke (this);
		}

		public void Pause ()
		{
			if (!playing)
				return;
			playing = false;
			paused = true;
			OnPause?.Invoke (this);
		}

		public void SeekTo (float seconds)
		{
			position = System.Math.Clamp (seconds, 0, duration);
		}

		public bool IsPlaying ()
		{
			return playing;
		}

		public bool IsPaused ()
		{
			return paused;
		}

		public double GetDuration ()
		{
			return duration;
		}

		public double GetCurrentPosition ()
		{
			return position;
		}
	}
}
