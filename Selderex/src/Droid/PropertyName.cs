/*
 * Five string constants that name properties. For example, Updating maps to "IsUpdateInProgress".
 */
namespace Selderex.Droid
{
	public static class PropertyName
	{
		public const string Busy = "IsBusy";
		public const string Connected = "IsConnected";
		public const string GatewayName = "GatewayName";
		public const string Updating = "IsUpdateInProgress";
		public const string BluetoothDisabled = "IsBluetoothDisabled";
	}
}
