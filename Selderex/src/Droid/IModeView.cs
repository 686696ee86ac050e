/*
 * A disconnectable view that is told about busy-state changes and whether a product is connected.
 */
namespace Selderex.Droid
{
	public interface IModeView : IBaseDisconnectableView
	{
		void OnBusyStateChanged (bool isBusy);
		void OnProductChanged (bool isConnected);
	}
}
