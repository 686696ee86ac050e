/*
 * Settings-page view model that keeps an observable list of GatewayViewModel entries in step with
 * an IGatewayCenterManager's peripherals and drives connecting and disconnecting. Manager events
 * for connection, Bluetooth state and update start, success or failure become property-change
 * notifications on the main thread. OnAppearing subscribes to peripheral add and remove events,
 * prunes peripherals, rebuilds the list and starts scanning; OnDisappearing undoes this, and
 * isInForeground keeps the two paired. A newly added peripheral matching appSettings.LastGateway
 * is connected automatically while nothing is connected.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Talralor.BleLibrary.Extention;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Extension;
using CommonServiceLocator;
using System.Reflection;
using Selderex.Models.Gateways;
using System.Collections.Generic;
using Selderex.Data;

namespace Selderex
{
  /// <summary>
  /// One choice on a slider: the raw value plus a display string, taken as-is for string T and
  /// otherwise localized as an enum.
  /// </summary>
  public class SliderItem<T>
  {
    public string LocalizedValue { get; set; }
    public T Value { get; set; }
    public int TextWidth { get; set; }
    public int StartPosition { get; set; }
    public int EndPosition { get; set; }
    public bool IsFixed { get; set; }

    public SliderItem(T value, bool isFixed)
    {
      Value = value;
      IsFixed = isFixed;

      if (typeof(T) == typeof(string))
      {
        LocalizedValue = value as string;
      }
      else
      {
        // When T is not an enum type, value as Enum yields null.
        LocalizedValue = LocalizationHelper.GetLocalizedEnumValue(Localization.Current, value as Enum);
      }

      // Guarantees LocalizedValue is never null after construction.
      if (string.IsNullOrEmpty(LocalizedValue))
      {
        LocalizedValue = string.Empty;
      }
    }
  }

  public class SettingsViewModel : SelderexViewModel
  {
    private ObservableCollection<GatewayViewModel> _gateways;

    public ObservableCollection<GatewayViewModel> Gateways
    {
      get => _gateways;

      set { Set(ref _gateways, value); }
    }

    AppSettingsService appSettings;
    MainViewModel mainViewModel;

    /// <summary>
    /// True between a paired OnAppearing and OnDisappearing; guards against subscribing twice or
    /// unsubscribing and stopping the scan when not in the foreground.
    /// </summary>
    bool isInForeground;
    public bool IsUpdateInProgress;

    private readonly IGatewayCenterManager manager;

    public bool IsConnected => manager.IsConnected;

    public ICommand PersonalizationCommand { get; set; }
    public ICommand ShowInformationCommand { get; set; }

    public bool IsBluetoothDisabled => manager.IsBluetoothDisabled;

    private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    /// <summary>
    /// Serializes UpdateList and ClearList so one list rebuild cannot interleave with another.
    /// </summary>
    private object locker = new object();

    /// <summary>
    /// Connection, update and Bluetooth events are subscribed once here, unlike the peripheral
    /// events, which OnAppearing and OnDisappearing attach and detach.
    /// </summary>
    public SettingsViewModel(IGatewayCenterManager manager, AppSettingsService appSettings)
    {
      this.manager = manager;
      this.appSettings = appSettings;

      Gateways = new ObservableCollection<GatewayViewModel>();
      PersonalizationCommand = new XCommand(PersonalizationCommandExecute);
      ShowInformationCommand = new XCommand(ShowInformationCommandExecute);

      manager.Connected += OnManagerConnected;
      manager.Disconnected += OnManagerDisconnected;

      manager.UpdateStarted += OnUpdateStarted;
      manager.UpdateFailed += OnUpdateFailed;
      manager.UpdateSucceeded += OnUpdateSucceeded;

      manager.BluetoothStateChanged += OnBluetoothStateChanged;

      // Its IsBusy flag is raised around connect and disconnect calls.
      mainViewModel = ServiceLocator.Current.GetInstance<MainViewModel>();
    }
    
    private void OnManagerConnected(object sender, ConnectedEventArgs e)
    { 
      Device.BeginInvokeOnMainThread(() =>
      {
        RaisePropertyChanged("IsConnected");
      });
    }

    private void OnBluetoothStateChanged(object sender, EventArgs e)
    {
      Device.BeginInvokeOnMainThread(() =>
      {
        RaisePropertyChanged("IsBluetoothDisabled");
      });
    }

    private void OnManagerDisconnected(object sender, DisconnectedEventArgs e)
  {
      Device.BeginInvokeOnMainThread(() =>
      {
        RaisePropertyChanged("IsConnected");
      });
    }

    /// <summary>
    /// IsUpdateInProgress is a plain field, so it is changed and announced together on the main
    /// thread; both success and failure reset it.
    /// </summary>
    private void OnUpdateStarted(object sender, UpdateStartedEventArgs e)
    {
      Device.BeginInvokeOnMainThread(() =>
      {
        IsUpdateInProgress = true;
        RaisePropertyChanged("IsUpdateInProgress");
      });
    }
 
    private void OnUpdateSucceeded(object sender, UpdateSucceededEventArgs e)
    {
      Device.BeginInvokeOnMainThread(() =>
      {
        IsUpdateInProgress = false;
        RaisePropertyChanged("IsUpdateInProgress");
      });
    }

    private void OnUpdateFailed(object sender, UpdateFailedEventArgs e)
    {
      Device.BeginInvokeOnMainThread(() =>
      {
        IsUpdateInProgress = false;
        RaisePropertyChanged("IsUpdateInProgress");
      });
    }

    /// <summary>
    /// Reconciles Gateways with manager.Peripherals: view models whose gateway is gone are removed
    /// and disposed so their gateway subscriptions end, then each peripheral lacking a view model
    /// gets a new one at the end. Example: list A,B with peripherals B,C leaves B,C, with A
    /// disposed.
    /// </summary>
    private void UpdateList()
    {
      lock (locker)
      {
        var peripherals = manager.Peripherals;

        var removeList = Gateways.Where(item => !peripherals.Contains(item.Gateway)).ToList();

        foreach (var item in removeList)
        {
          RemoveFromList(item);
          item.Dispose();
        }

        foreach (var item in peripherals)
        {
          var hasViewModel = Gateways.Any(vm => vm.Gateway == item);

          if (!hasViewModel)
          {
            AddToList(CreateGatewayViewModel(item));
          }
        }
      }
    }

    private void ClearList()
    {
      lock (locker)
      {
        // Iterates over a copy because removing from Gateways while enumerating it would throw.
        foreach (var item in new List<GatewayViewModel>(Gateways))
        {
          RemoveFromList(item);
        }
      }
    }

    private void AddToList(GatewayViewModel gatewayViewModel)
    {
      Gateways.Add(gatewayViewModel);
    }

    private void RemoveFromList(GatewayViewModel gatewayViewModel)
    {
      Gateways.Remove(gatewayViewModel);
    }

    /// <summary>
    /// The rebuild is queued to the main thread, while the auto-connect check runs at once on the
    /// raising thread.
    /// </summary>
    private void OnPeripheralAdded(object sender, PeripheralAddedEventArgs<IGateway> e)
    {
      Device.BeginInvokeOnMainThread(UpdateList);

      TryConnectAsLastSelected(e.Peripheral);
    }

    private void OnPeripheralRemoved(object sender, PeripheralRemovedEventArgs<IGateway> e)
    {
      Device.BeginInvokeOnMainThread(UpdateList);
    }

    /// <summary>
    /// Peripheral events are attached before pruning, so removals made here also queue UpdateList.
    /// Being async void, the method returns at the first await, and isInForeground is set only
    /// after the pruning finishes.
    /// </summary>
    public override async void OnAppearing()
    {
      if (!isInForeground)
      {
        manager.PeripheralAdded += OnPeripheralAdded;
        manager.PeripheralRemoved += OnPeripheralRemoved;

        if (manager.Selected != null)
        {
          // Matches by Uuid so the selected gateway survives while every other peripheral is
          // removed; with nothing selected, everything is cleared.
          var peripheralsToRemove = manager.Peripherals.Where(p => !p.Uuid.Equals(manager.Selected.Uuid)).ToList();
          await manager.RemoveAsync(peripheralsToRemove);
        }
        else
        {
          await manager.ClearAsync();
        }

        UpdateList();
        manager.StartScan();
      }

      isInForeground = true;
      base.OnAppearing();
    }

    public override void OnDisappearing()
    {
      // The base call comes first so it runs even on the early return.
      base.OnDisappearing();

      if (!isInForeground)
      {
        return;
      }

      isInForeground = false;

      manager.PeripheralAdded -= OnPeripheralAdded;
      manager.PeripheralRemoved -= OnPeripheralRemoved;

      manager.StopScan();
    }

    /// <summary>
    /// Disconnects any current gateway before connecting the new one; each step's failure is only
    /// logged and does not stop the next, and IsBusy is cleared after both.
    /// </summary>
    async void Connect(IGateway gateway)
    {
      mainViewModel.IsBusy = true;

      try
      {
        await manager.Disconnect();
      }
      catch (Exception ex)
      {
        Log.Error("Failed to disconnect device: " + ex.Message);
      }

      try
      {
        await manager.Connect(gateway);
      }
      catch (Exception ex)
      {
        Log.Error("Failed to connect device: " + ex.Message);
      }

      mainViewModel.IsBusy = false;
    }

    public async void Disconnect()
    {
      mainViewModel.IsBusy = true;

      try
      {
        await manager.Disconnect();
      }
      catch (Exception ex)
      {
        Log.Error("Failed to disconnect device: " + ex.Message);
      }

      mainViewModel.IsBusy = false;
    }

    /// <summary>
    /// Auto-connects only when the manager has no connection and the gateway's lowercase UUID
    /// string equals appSettings.LastGateway.
    /// </summary>
    private void TryConnectAsLastSelected(IGateway gateway)
    {
      if (gateway == null)
        return;

      if (!manager.IsConnected && appSettings.LastGateway == gateway.Uuid.ToStringLower())
      {
        Device.BeginInvokeOnMainThread(() =>
        {
          Connect(gateway);
        });
      }
    }

    private async void PersonalizationCommandExecute()
    {
    }

    private async void ShowInformationCommandExecute()
    {
    }

    /// <summary>
    /// ConnectCommand targets this entry's gateway, while DisconnectCommand disconnects whatever
    /// the manager is connected to.
    /// </summary>
    private GatewayViewModel CreateGatewayViewModel(IGateway gateway)
    {
      var viewModel = new GatewayViewModel(gateway)
      {
        ConnectCommand = new XCommand(() =>
        {
          Connect(gateway);
        }),
        DisconnectCommand = new XCommand(Disconnect),
      };
      return viewModel;
    }
  }
}
