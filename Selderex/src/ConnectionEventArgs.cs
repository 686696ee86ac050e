/*
 * Two empty event-argument types with no payload, carried by the gateway manager's Connected and
 * Disconnected events.
 */
using Talralor.BleLibrary.Extention;
using Talralor.DotNETLibrary;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Newtonsoft.Json;
using System;

namespace Selderex
{
  public class ConnectedEventArgs : EventArgs
  {
  }

  public class DisconnectedEventArgs : EventArgs
  {
  }
}
