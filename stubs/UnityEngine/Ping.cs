/*
 * Stand-in for Unity's Ping over System.Net.NetworkInformation.Ping: isDone turns true when an echo
 * reply comes back. An address that is not an IP address, or a host that does not answer, never
 * finishes.
 */
using System.Net;

namespace UnityEngine
{
	public class Ping
	{
		volatile bool done;
		System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping ();

		public Ping (string address)
		{
			if (!IPAddress.TryParse (address, out IPAddress ip))
				return;
			ping.SendPingAsync (ip, 2000).ContinueWith (t => {
				done = t.IsCompletedSuccessfully && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success;
			});
		}

		public bool isDone {
			get { return done; }
		}
	}
}
