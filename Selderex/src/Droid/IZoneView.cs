/*
 * A zone view that receives per-zone button info keyed by int, the connection state and a DALI
 * broadcast flag. It redeclares the disconnect callback with new.
 */
using System.Collections.Generic;

namespace Selderex.Droid
{
	public interface IZoneView : IBaseDisconnectableView
	{
		void OnProductChanged (Dictionary<int, ZoneButtonInfo> buttonsInfo, bool isConnected, bool isDaliBroadcastSupported);
		new void OnGatewayDisconnected ();
	}
}
