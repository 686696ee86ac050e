/*
 * Global flags, shared across the app, that record whether another activity is about to open or
 * close and whether the app is in the background.
 */
using System.Net.NetworkInformation;

namespace Selderex.Droid
{
	public static class GatewayLifecycle
	{
		public static bool NewActivityWillBeOpened { get; set; }
		public static bool NewActivityWillBeClosed { get; set; }
		public static bool IsApplicationInBackground { get; set; }
	}
}
