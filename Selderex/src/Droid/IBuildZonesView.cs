/*
 * A view that is told about connection changes, with a mock flag, and about busy-state changes.
 */
using Android.Content;

namespace Selderex.Droid
{
	public interface IBuildZonesView : IBaseView
	{
		void OnConnectionChanged (bool isConnected, bool isMock);
		void OnBusyStateChanged (bool isBusy);
	}
}
