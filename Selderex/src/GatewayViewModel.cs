/*
 * Wraps one IGateway for binding, exposing its name as Title and its connection state as
 * IsConnected. The constructor subscribes to the gateway's StateChanged and NameUpdated events,
 * and the handlers turn them into property-change notifications posted through
 * Device.BeginInvokeOnMainThread. Dispose removes both subscriptions, so an owner that drops the
 * view model must call it to stop the gateway from keeping and notifying it.
 */
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Extension;
using Talralor.UniversalRemoteControlLibrary.Gateway;
using Talralor.BleLibrary.Extention;
using System;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using CommonServiceLocator;
using Selderex.Models;
using Selderex.Data;

namespace Selderex
{
  public class GatewayViewModel : ViewModelBase, IDisposable
  {
    public string Title => Gateway.Name;

    bool _isConnected;

    public string ConnectionStatus { get; set; } = Localization.Current.SettingsPagePressToConnect;

    public bool IsConnected
    {
      get { return _isConnected; }

      set { Set(ref _isConnected, value); }
    }

    AppSettingsService appSettingsService = ServiceLocator.Current.GetInstance<AppSettingsService>();

    public ICommand ConnectCommand { get; set; }
    public ICommand DisconnectCommand { get; set; }

    public IGateway Gateway { get; set; }

    public GatewayViewModel(IGateway gateway)
    {
      Gateway = gateway;

      Gateway.StateChanged += GatewayOnStateChanged;
      Gateway.NameUpdated += GatewayOnNameUpdated;
    }

    private void GatewayOnNameUpdated(object sender, NameUpdatedEventArgs e)
    {
      Device.BeginInvokeOnMainThread(() =>
          {
            RaisePropertyChanged("Title");
          });
    }

    private void GatewayOnStateChanged(object sender, PeripheralStateChangedEventArgs peripheralStateChangedEventArgs)
    {
      IsConnected = (Gateway.State == PeripheralState.Connected);

      Device.BeginInvokeOnMainThread(() =>
      {
        RaisePropertyChanged("IsConnected");
        RaisePropertyChanged("LastConnected");
      });

      // Only a transition into Connected is reported, keyed by the lowercase UUID string, the same
      // form SettingsViewModel compares with LastGateway when deciding to auto-connect.
      if (peripheralStateChangedEventArgs.NewState == PeripheralState.Connected)
      {
        appSettingsService.OnGatewayConnected(Gateway.Uuid.ToStringLower());
      }
    }

    public void Dispose()
    {
      Gateway.StateChanged -= GatewayOnStateChanged;
      Gateway.NameUpdated -= GatewayOnNameUpdated;
    }
  }
}
