/*
 * Connects one selected gateway at a time on top of the generic gateway manager and turns its
 * state into Connected and Disconnected events. Connect stops scanning, selects the gateway,
 * subscribes to its update and battery events, establishes it and then restarts scanning.
 * Disconnect tears the selected gateway down and clears the selection. Each change of selection
 * moves the state-change subscription to the new gateway and recomputes IsConnected. The
 * userActionInProgress flag, held during Connect and Disconnect, stops a Lost state from clearing
 * the selection in the middle of those calls.
 */
using System;
using System.Threading.Tasks;
using Talralor.BleLibrary.Extention;
using Talralor.BleLibrary.Local;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Utility;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Gateway;
using Talralor.UniversalRemoteControlLibrary.Utility;

namespace Selderex.Models.Gateways
{
    public class GatewayCenterManager : GatewayManager<IGateway>, IGatewayCenterManager
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Written only through the IsConnected setter, so that each change raises an event.
        /// </summary>
        private bool isConnected;

        public GatewayCenterManager(AppSettingsService appSettings, ICentral central)
            : base(central, (peripheral, advertiseInfo, rssi) => new Gateway(peripheral), new GatewayManagerStorageProvider(appSettings))
        {
            SelectedChanged += OnSelectedChanged;
            central.BluetoothStateChanged += OnBluetoothStateChanged;
        }

        /// <summary>
        /// Set for the whole of Connect and Disconnect and read by SelectedOnStateChanged to tell a
        /// deliberate loss from an unexpected one.
        /// </summary>
        private bool userActionInProgress;

        /// <summary>
        /// True if the selected gateway is established
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            private set
            {
                // Events fire only on real transitions: two Established notices in a row raise
                // Connected once.
                if (isConnected == value)
                {
                    // No change
                    return;
                }

                isConnected = value;

                if (isConnected)
                {
                    EventHelper.TriggerEvent(Connected, this, new ConnectedEventArgs());
                }
                else
                {
                    EventHelper.TriggerEvent(Disconnected, this, new DisconnectedEventArgs());
                }
            }
        }

        public bool IsBluetoothDisabled => Central.BluetoothState == BluetoothState.Off;

        public event EventHandler<ConnectedEventArgs> Connected;
        public event EventHandler<DisconnectedEventArgs> Disconnected;

        public event EventHandler<UpdateStartedEventArgs> UpdateStarted;
        public event EventHandler<UpdateFailedEventArgs> UpdateFailed;
        public event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded;

        public event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdated;

        public event EventHandler BluetoothStateChanged;

        private void OnBluetoothStateChanged(object sender, BluetoothStateChangedEventArgs bluetoothStateChangedEventArgs)
        {
            BluetoothStateChanged?.Invoke(this, EventArgs.Empty);
        }
        
        public Task<bool> Connect(IGateway gateway)
        {
            // Runs on the thread pool and yields true only when EstablishAsync completes without
            // throwing; any exception is logged and turned into false.
            return Task.Run(async () =>
            {
                Log.Debug("Connecting gateway...");

                try
                {
                    userActionInProgress = true;
                    // Scanning pauses while the connection is made, and the finally block restarts
                    // it on both success and failure.
                    StopScan();

                    // Setting Selected raises SelectedChanged, which attaches StateChanged and
                    // detaches every handler from the previously selected gateway, including the
                    // update and battery handlers added below.
                    Selected = gateway;

                    gateway.UpdateStarted += OnUpdateStarted;
                    gateway.UpdateFailed += OnUpdateFailed;
                    gateway.UpdateSucceeded += OnUpdateSucceeded;
                    gateway.BatteryLevelUpdate += OnBatteryLevelUpdated;

                    await gateway.EstablishAsync(-1);

                    Log.Debug("Gateway connected");
                    return true;
                }
                catch (Exception e)
                {
                    Log.Warn("Exception on gateway connect", e);
                    // Clearing the selection after a failure detaches this gateway's handlers and
                    // sets IsConnected to false.
                    Selected = null;
                }
                finally
                {
                    StartScan();
                    userActionInProgress = false;
                }

                return false;
            });
        }

        public Task Disconnect()
        {
            return Task.Run(async () =>
            {
                // Taking a local copy keeps teardown on the gateway that was selected at the
                // start; with no selection the task completes at once.
                var gateway = Selected;
                if(null == gateway)
                {
                    return;
                }
                Log.Debug("Disconnecting gateway...");

                try
                {
                    userActionInProgress = true;
                    await gateway.TeardownAsync(3000);

                    Log.Debug("Gateway disconnected");
                }
                finally
                {
                    // The selection is cleared even when teardown throws, and the exception still
                    // reaches the returned task.
                    userActionInProgress = false;
                    Selected = null;
                }
            });
        }

        private void OnSelectedChanged(object sender, SelectedChangedEventArgs<IGateway> e)
        {
            // Add/Remove relevant event handlers 
            if(null != e.Previous)
            {
                e.Previous.StateChanged -= SelectedOnStateChanged;
                e.Previous.UpdateStarted -= OnUpdateStarted;
                e.Previous.UpdateFailed -= OnUpdateFailed;
                e.Previous.UpdateSucceeded -= OnUpdateSucceeded;
                e.Previous.BatteryLevelUpdate -= OnBatteryLevelUpdated;
            }

            if(null != e.New)
            {
                e.New.StateChanged += SelectedOnStateChanged;
            }

            // The new gateway may already be established, so its current state is read here; a
            // null selection gives false.
            IsConnected = (null != e.New) && (e.New.State == PeripheralState.Established);
        }

        // The gateway's events are handed on to whoever subscribes to the manager at that moment.
        private void OnUpdateStarted(object sender, UpdateStartedEventArgs e) => UpdateStarted?.Invoke(sender, e);
        private void OnUpdateFailed(object sender, UpdateFailedEventArgs e) => UpdateFailed?.Invoke(sender, e);
        private void OnUpdateSucceeded(object sender, UpdateSucceededEventArgs e) => UpdateSucceeded?.Invoke(sender, e);
        private void OnBatteryLevelUpdated(object sender, BatteryLevelUpdateEventArgs e) => BatteryLevelUpdated?.Invoke(sender, e);

        private void SelectedOnStateChanged(object sender, PeripheralStateChangedEventArgs e)
        {
            // Any state other than Established, such as Lost, reports the manager as not
            // connected.
            IsConnected = e.NewState == PeripheralState.Established;

            // Device lost and device not deliberately lost and manager not suspended...
            if (e.NewState == PeripheralState.Lost && !userActionInProgress && !IsSuspended)
            {
                // ...leave gateway
                Selected = null;
            }
        }
    }
}
