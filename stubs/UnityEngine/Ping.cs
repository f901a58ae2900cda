/*
 * Stand-in for Unity's Ping over System.Net.NetworkInformation.Ping: isDone turns true when the ping
 * has finished, and time is then the round trip in ms, or -1 when no echo reply came back. An address
 * that is not an IP address never finishes.
 */
using System.Net;

namespace UnityEngine
{
	public class Ping
	{
		volatile bool done;
		System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping ();
		public int time { get; private set; } = -1;

		public Ping (string address)
		{
			if (!IPAddress.TryParse (address, out IPAddress ip))
				return;
			ping.SendPingAsync (ip, 2000).ContinueWith (t => {
				if (t.IsCompletedSuccessfully && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success)
					time = (int)t.Result.RoundtripTime;
				done = true;
			});
		}

		public bool isDone {
			get { return done; }
		}
	}
}
