/*
 * A view contract that adds a callback for when the gateway connection drops.
 */
namespace Selderex.Droid
{
	public interface IBaseDisconnectableView : IBaseView
	{
		void OnGatewayDisconnected();
	}
}
