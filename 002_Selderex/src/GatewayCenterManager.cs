using Talralor.BleLibrary.DfuFacility.Android;
using Talralor.BleLibrary.DfuFacility.CustomConnection;
using Talralor.BleLibrary.Extention;
using Talralor.DotNETLibrary;
using Talralor.DotNETLibrary.Extension;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Ble.Operations;
using Talralor.UniversalRemoteControlLibrary.Contracts;
using Talralor.UniversalRemoteControlLibrary.NavigationPad;
using Talralor.UniversalRemoteControlLibrary.Storage;
using Talralor.UniversalRemoteControlLibrary.Symphony;
using Newtonsoft.Json;
using System;

namespace Selderex
{
  /// <summary>
  /// Carries no data; handlers read the current state back from the manager.
  /// </summary>
  public class ConnectedEventArgs : EventArgs
  {
  }

  /// <summary>
  /// Carries no data; handlers read the current state back from the manager.
  /// </summary>
  public class DisconnectedEventArgs : EventArgs
  {
  }
}
