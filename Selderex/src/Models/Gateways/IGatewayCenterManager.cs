/*
 * A gateway manager that also acts as a peripheral manager. It exposes the connection state and
 * whether Bluetooth is disabled. It raises events for connecting, disconnecting, update start,
 * success and failure, battery level and Bluetooth state changes. It offers async Connect and
 * Disconnect, and Connect returns a bool result.
 */
using System;
using System.Threading.Tasks;
using Talralor.BleLibrary.Extention;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Selderex.Models.Gateways
{
	public interface IGatewayCenterManager : IGatewayManager<IGateway>, IPeripheralManager<IGateway>
	{
		bool IsConnected { get; }
		bool IsBluetoothDisabled { get; }
        event EventHandler<ConnectedEventArgs> Connected;
		event EventHandler<DisconnectedEventArgs> Disconnected;
		event EventHandler<UpdateFailedEventArgs> UpdateFailed;
		event EventHandler<UpdateStartedEventArgs> UpdateStarted;
		event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded;
		event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdated;
        event EventHandler BluetoothStateChanged;
		Task<bool> Connect (IGateway gateway);
		Task Disconnect ();
	}
}
