namespace Selderex.Models.Gateways
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Timers;
    using Talralor.BleLibrary;
    using Talralor.BleLibrary.Extention;
    using Talralor.DotNETLibrary;
    using Talralor.DotNETLibrary.Log;
    using Talralor.UniversalRemoteControlLibrary.Ble;
    using Talralor.UniversalRemoteControlLibrary.Utility;
    using EventHandler = System.EventHandler;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// Simulated gateway center for testing: Bluetooth always reports enabled, and a scan timer
    /// fabricates gateways instead of discovering real devices.
    /// </summary>
    public class GatewayCenterManagerMock : IGatewayCenterManager
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private IGateway selected = null;
        private bool isConnected = false;
        private bool userActionInProgress = false;

        private Timer _timer;
        private int _ticked;

        /// <summary>
        /// Settings of the manager
        /// </summary>
        private GatewayManagerSettings settings = new GatewayManagerSettings();

        /// <summary>
        /// The list of available peripherals
        /// </summary>
        private readonly List<IGateway> peripherals = new List<IGateway>();

        private AppSettingsService appSettings;

        /// <summary>
        /// Helper that defines how the configuration and discovered peripherals are saved and loaded
        /// </summary>
        private IGatewayManagerStorageProvider StorageProvider { get; set; }

        #region Interface properties

        /// <summary>
        /// This property defines if peripheral is connected or not
        /// </summary>
        public bool IsConnected
        {
            get { return this.isConnected; }

            private set
            {
                // Events fire only on a real transition, so repeated state reports do not raise
                // duplicate Connected or Disconnected events.
                if (this.isConnected == value)
                {
                    return;
                }

                this.isConnected = value;

                if (this.isConnected)
                {
                    this.Connected.TriggerEvent(this, new ConnectedEventArgs());
                }
                else
                {
                    this.Disconnected.TriggerEvent(this, new DisconnectedEventArgs());
                }
            }
        }

        /// <inheritdoc/>
        public bool IsBluetoothDisabled
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public bool IsBluetoothEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Selected peripheral (connected peripheral)
        /// </summary>
        public IGateway Selected
        {
            get => this.selected;
            private set
            {
                IGateway previous;

                // The previous value is captured under the lock, but SelectedChanged is raised
                // outside it so handlers can touch the manager without holding this lock.
                lock (this)
                {
                    previous = this.selected;
                    // Assigning the same instance again raises no event and leaves the settings
                    // unsaved.
                    if (ReferenceEquals(value, this.selected))
                    {
                        return;
                    }

                    this.SetSelected(value, true);
                }

                this.SelectedChanged.Invoke(this, new SelectedChangedEventArgs<IGateway>(previous, value));
            }
        }

        public bool IsSuspended { get; private set; }

        public bool IsScanning { get; private set; }

        /// <summary>
        /// Device filter
        /// </summary>
        public Uuid[] UuidFilter { get; set; }

        /// <summary>
        /// Timeout after which a device is removed from the discovered device list.
        /// This value shall be negative to stop any change (visibility) on discovered
        /// devices. It may be 0 to make all devices invisible.
        /// </summary>
        public int PeripheralInvisibleTimeout { get; set; }

        /// <summary>
        /// When removing a peripheral (explicit by calling RemoveAsync() or implicit due to invisibility), it may or may not be disposed afterwards.
        /// </summary>
        public bool DisposePeripheralOnRemove { get; set; }

        /// <summary>
        /// Update the name of the peripheral based on the advertised data.
        /// </summary>
        public bool UpdateNameByAdvertisedData { get; set; }

        public IEnumerable<IGateway> Peripherals
        {
            // Returns a copy, so callers can enumerate it while the list changes.
            get { lock (this.peripherals) { return new List<IGateway>(this.peripherals); } }
        }

        /// <summary>
        /// Indicates if the instance is disposed
        /// </summary>
        public bool IsDisposed { get; private set; }

        #endregion

        #region Interface events

        /// <inheritdoc/>
        public event EventHandler BluetoothStateChanged;

        /// <inheritdoc/>
        public event EventHandler BluetoothDisabled;

        /// <inheritdoc/>
        public event EventHandler BluetoothEnabled;

        /// <inheritdoc/>
        public event EventHandler<ConnectedEventArgs> Connected = delegate { };

        /// <inheritdoc/>
        public event EventHandler<DisconnectedEventArgs> Disconnected = delegate { };

        /// <inheritdoc/>
        public event EventHandler<UpdateStartedEventArgs> UpdateStarted = delegate { };

        /// <inheritdoc/>
        public event EventHandler<UpdateFailedEventArgs> UpdateFailed = delegate { };

        /// <inheritdoc/>
        public event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded = delegate { };

        /// <inheritdoc/>
        public event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdated = delegate { };

        /// <summary>
        /// Event notification that the selected gateway has changed
        /// </summary>
        public event EventHandler<SelectedChangedEventArgs<IGateway>> SelectedChanged = delegate { };

        public event EventHandler<PeripheralAddedEventArgs<IGateway>> PeripheralAdded = delegate { };

        public event EventHandler<PeripheralRemovedEventArgs<IGateway>> PeripheralRemoved = delegate { };

        #endregion

        /// <summary>
        /// Instantiate a new instance of the GatewayCenterManagerMock class.
        /// </summary>
        public GatewayCenterManagerMock(AppSettingsService appSettings)
        {
            IsSuspended = false;
            IsScanning = false;
            this.appSettings = appSettings;
            this.StorageProvider = new GatewayManagerStorageProvider(appSettings);

            this.isConnected = false;

            // Settings are loaded before handlers are attached. Load leaves default settings in
            // place when the provider is missing or throws.
            this.Load();
            // OnSelectedChanged keeps the StateChanged subscription and IsConnected in step with
            // the selected gateway.
            this.SelectedChanged += this.OnSelectedChanged;
            this.PeripheralAdded += this.OnPeripheralAdded;
        }

        private void OnPeripheralAdded(object sender, PeripheralAddedEventArgs<IGateway> e)
        {
        }

        #region Interface methods

        /// <summary>
        /// Suspends the availability of any selected gateway to commands. In Modem mode
        /// all peripherals are suspended since all act as modems.
        /// This function must be called e.g. if the app goes to background.
        /// </summary>
        public void Suspend()
        {
            lock (this)
            {
                if (!this.IsSuspended)
                {
                    if (this.selected != null)
                    {
                        this.selected.Mode = PeripheralMode.Suspended;
                    }

                    this.IsSuspended = true;
                }
            }
        }

        /// <summary>
        /// Resumes the availability of any selected gateway to commands. In Modem mode
        /// all peripherals are suspended since all act as modems.
        /// This function must be called e.g. if the app goes to foreground
        /// </summary>
        public void Resume()
        {
            lock (this)
            {
                if (this.IsSuspended)
                {
                    this.IsSuspended = false;

                    if (this.selected != null)
                    {
                        this.selected.Mode = PeripheralMode.Established;
                        this.selected.Establish();
                    }
                }
            }
        }

        /// <summary>
        /// Loads current state from the storage providers
        /// </summary>
        private void Load()
        {
            this.settings = new GatewayManagerSettings();

            if (this.StorageProvider != null)
            {
                try
                {
                    this.settings = this.StorageProvider.LoadConfiguration();
                }
                catch (System.Exception e)
                {
                    Log.Error("Failed to load the settings", e);
                }
            }
        }

        /// <inheritdoc />
        public Task<bool> Connect(IGateway gateway)
        {
            return Task.Run(async () =>
            {
                Log.Debug("Connecting gateway...");
                try
                {
                    // While this flag is set, an Unavailable state change does not clear the
                    // selection, because the connect itself may pass through that state.
                    this.userActionInProgress = true;
                    this.Selected = gateway;
                    // These handlers are removed again when the gateway stops being selected, in
                    // OnSelectedChanged.
                    gateway.UpdateStarted += this.OnUpdateStarted;
                    gateway.UpdateFailed += this.OnUpdateFailed;
                    gateway.UpdateSucceeded += this.OnUpdateSucceeded;
                    // Passing -1 is used as the timeout here. On any exception the selection is
                    // cleared and false is returned instead of throwing.
                    await gateway.EstablishAsync(-1);

                    Log.Debug("Gateway connected");

                    return true;
                }
                catch (System.Exception e)
                {
                    Log.Warn("Exception on gateway connect", e);
                    this.Selected = null;
                }
                finally
                {
                    this.userActionInProgress = false;
                }

                return false;
            });
        }

        /// <inheritdoc />
        public Task Disconnect()
        {
            return Task.Run(async () =>
            {
                var selected = this.Selected;
                if (selected == null)
                {
                    return;
                }

                Log.Debug("Disconnecting gateway...");
                try
                {
                    this.userActionInProgress = true;
                    // Tears down with a 3000 ms timeout. The selection is cleared in finally, so
                    // it is dropped even when teardown throws.
                    await selected.TeardownAsync(3000);

                    Log.Debug("Gateway disconnected");
                }
                finally
                {
                    this.userActionInProgress = false;
                    this.Selected = null;
                }
            });
        }

        /// <inheritdoc />
        public Task ClearAsync()
        {
            IEnumerable<IGateway> list;
            // The list is copied and cleared under the lock. Dispose calls and removed events then
            // run outside the lock, one event per former entry.
            lock (this.peripherals)
            {
                list = new List<IGateway>(this.peripherals);
                this.peripherals.Clear();
            }

            foreach (var peripheral in list)
            {
                if (this.DisposePeripheralOnRemove)
                {
                    peripheral.Dispose();
                }

                this.PeripheralRemoved.TriggerEvent(this, new PeripheralRemovedEventArgs<IGateway>(peripheral));
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds a new Gateway to the list of peripherals
        /// </summary>
        /// <param name="peripheral">Gateway to add to the list of peripherals</param>
        /// <returns>Task that was created to add the peripheral to the list</returns>
        public Task AddAsync(IGateway peripheral)
        {
            // Duplicates are detected by Uuid, not by reference, and cause an exception before the
            // peripheral is added.
            if (this.Find(peripheral.Uuid) != null)
            {
                throw new Exception("Peripheral already exists in peripherals list.");
            }

            lock (this.peripherals)
            {
                this.peripherals.Add(peripheral);
            }

            this.PeripheralAdded.TriggerEvent(this, new PeripheralAddedEventArgs<IGateway>(peripheral));

            return Task.CompletedTask;
        }

        /// <summary>
        /// Removes a gateway from the list of peripherals
        /// </summary>
        /// <param name="peripheral">Fixture that is to be removed</param>
        /// <returns>Task that was created to remove the peripheral from the list</returns>
        public Task RemoveAsync(IGateway peripheral)
        {
            bool found;
            lock (this.peripherals)
            {
                found = this.peripherals.Remove(peripheral);
            }

            // Disposes the peripheral even when it was not in the list, but raises the removed
            // event only when it was actually removed.
            if (this.DisposePeripheralOnRemove)
            {
                peripheral.Dispose();
            }
            if (found)
            {
                this.PeripheralRemoved.TriggerEvent(this, new PeripheralRemovedEventArgs<IGateway>(peripheral));
            }

            return Task.CompletedTask;
        }
        public Task RemoveAsync(IEnumerable<IGateway> gateways)
        {
            foreach (var gateway in gateways)
            {
                RemoveAsync(gateway);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Tries to find a peripheral with the specified Bluetooth address
        /// </summary>
        /// <param name="uuid">Bluetooth address to search for</param>
        /// <returns>The peripheral if found, else null</returns>
        public IGateway Find(Uuid uuid)
        {
            // Searches a snapshot copy of the list, so it can run while other threads modify the
            // list.
            return this.Peripherals.FirstOrDefault(item => item.Uuid.Equals(uuid));
        }

        /// <summary>
        /// Starts peripheral scan. Perhips process controlled by timer.
        /// </summary>
        public void StartScan()
        {
            // A second call while scanning is ignored, so only one timer exists at a time.
            if (IsScanning) return;

            IsScanning = true;
            _ticked = 0;
            // Fires every 2000 ms and repeats until stopped. Elapsed runs on a thread-pool thread,
            // so OnTick is not on the UI thread.
            _timer = new Timer(2000) { AutoReset = true };
            _timer.Elapsed += (sender, e) => this.OnTick();
            _timer.Start();
        }

        /// <summary>
        /// Stops scanning process for peripherals.
        /// </summary>
        public void StopScan()
        {
            if (!IsScanning) return;
            DisposeTimer();
            IsScanning = false;
        }

        private void OnTick()
        {
            _ticked++;
            // Stops the timer once more than four ticks have run. Ticks already queued can still
            // arrive, so a scan yields about five mock gateways spaced 2 seconds apart.
            if (_ticked > 4)
                _timer?.Stop();
            // With the timer stopped after the fifth tick, _ticked never reaches 100, so in
            // practice every tick takes the add branch below.
            if (_ticked % 100 == 0 && _ticked != 0)
            {
                IGateway lastItem = null;
                lock (this)
                {
                    if (peripherals.Count > 0)
                        lastItem = peripherals[peripherals.Count -1];
                    if (lastItem != null)
                       RemoveAsync(lastItem);
                }
            }
            else
            {
                // Builds a 16-byte id whose first four bytes are the tick count in little-endian
                // order. Tick 3 gives 03 00 00 00 followed by zeros, so each tick yields a
                // distinct Uuid and AddAsync does not throw on a duplicate.
                byte[] uuidBytes = new byte[16];
                BufferAccess.WriteUInt32LittleEndian((uint)_ticked, uuidBytes, 0);
                IGateway peripheral = new GatewayCenterGatewayMock(new Uuid(uuidBytes), $"Gateway #{_ticked}") { LastSeen = DateTime.Now };
                this.AddAsync(peripheral);
            }
        }

        /// <summary>
        /// A helper that disposes the timer instance
        /// </summary>
        private void DisposeTimer()
        {
            if (this._timer != null)
            {
                this._timer.Dispose();
                this._timer = null;
            }
        }

        #endregion

        #region Private methodsand event handler

        /// <summary>
        /// Releases the scan timer
        /// </summary>
        public void Dispose()
        {
            this.DisposeTimer();
            this.IsDisposed = true;
        }

        /// <summary>
        /// Sets up the internal state of the manager when a peripheral is selected
        /// </summary>
        /// <param name="gateway">Peripheral that is to be selected</param>
        /// <param name="updateSettings">If true the Selected property in the settings is updated</param>
        private void SetSelected(IGateway gateway, bool updateSettings)
        {
            // Suspends every listed gateway and the old selection, so at most the new selection
            // becomes available for commands.
            foreach (var peripheral in this.Peripherals)
            {
                if (peripheral != null)
                {
                    peripheral.Mode = PeripheralMode.Suspended;
                }
            }

            if (this.selected != null)
            {
                this.selected.Mode = PeripheralMode.Suspended;
            }

            this.selected = gateway;
            if (this.selected != null)
            {
                // A selected gateway missing from the list is added, which raises PeripheralAdded.
                if (!this.Peripherals.Contains(this.selected))
                {
                    AddAsync(this.selected);
                }

                // While suspended, the new selection stays Suspended until Resume sets it to
                // Established.
                if (!this.IsSuspended)
                {
                    this.selected.Mode = PeripheralMode.AvailableForCommand;
                }
            }

            if (updateSettings)
            {
                // When the virtual gateway is selected and a stored selection exists, saving is
                // skipped so the stored selection is kept.
                if (this.settings.Selected != null && this.Selected != null && this.Selected.Uuid.Equals(new Uuid(settings.VIRTUAL_GW_UUID)))
                {
                    return;
                }

                this.settings.Selected = this.Selected == null ? (Uuid)null : this.Selected.Uuid;
                this.Save();
            }
        }

        /// <summary>
        /// Stores manager configuration in data storages
        /// </summary>
        private void Save()
        {
            lock (this)
            {
                try
                {
                    this.StorageProvider.SaveConfiguration(this.settings);
                }
                catch (System.Exception e)
                {
                    Log.Error("Failed to store the settings", e);
                }
            }
        }

        /// <summary>
        /// Called on selected gateway changed
        /// </summary>
        /// <param name="sender">The GatewayCenterManager instance</param>
        /// <param name="e">The selected changed event arguments</param>
        private void OnSelectedChanged(object sender, SelectedChangedEventArgs<IGateway> e)
        {
            if (e.Previous != null)
            {
                e.Previous.StateChanged -= this.SelectedOnStateChanged;
                e.Previous.UpdateStarted -= this.OnUpdateStarted;
                e.Previous.UpdateFailed -= this.OnUpdateFailed;
                e.Previous.UpdateSucceeded -= this.OnUpdateSucceeded;
            }

            if (e.New != null)
            {
                e.New.StateChanged += this.SelectedOnStateChanged;
            }

            // A newly selected gateway counts as connected only if it is already Established.
            this.IsConnected = e.New != null && e.New.State == PeripheralState.Established;
        }

        private void OnUpdateStarted(object sender, UpdateStartedEventArgs e) => this.UpdateStarted?.Invoke(sender, e);
        private void OnUpdateFailed(object sender, UpdateFailedEventArgs e) => this.UpdateFailed?.Invoke(sender, e);
        private void OnUpdateSucceeded(object sender, UpdateSucceededEventArgs e) => this.UpdateSucceeded?.Invoke(sender, e);

        /// <summary>
        /// Called on selected gateway state changed
        /// </summary>
        /// <param name="sender">The gateway instance</param>
        /// <param name="e">The peripheral state changed event arguments</param>
        private void SelectedOnStateChanged(object sender, PeripheralStateChangedEventArgs e)
        {
            this.IsConnected = e.NewState == PeripheralState.Established;

            // An unexpected loss of the gateway drops the selection, except during a user connect
            // or disconnect or while suspended.
            if (e.NewState == PeripheralState.Unavailable && !this.userActionInProgress && !this.IsSuspended)
            {
                this.Selected = null;
            }
        }
        #endregion
    }
}
