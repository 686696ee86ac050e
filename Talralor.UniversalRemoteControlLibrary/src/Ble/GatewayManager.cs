using Talralor.BleLibrary;
using Talralor.BleLibrary.Extention;
using Talralor.BleLibrary.Local;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Utility;
using Talralor.DotNETLibrary.Log;
using System;
using System.Linq;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// Implements a new manager class for gateway peripherals based on the standard PeripheralManager.
    /// Gateways have special handling in case of discovery, removal and selection.
    /// </summary>
    /// <typeparam name="T">Type of the gateway being managed, usually UniversalRemoteControlLibrary.Ble.IGateway</typeparam>
    public class GatewayManager<T> : PeripheralManager<T>, IGatewayManager<T> where T : class, IGateway
    {
        #region Public properties

        /// <summary>
        /// Setting this property raises SelectedChanged only when the value differs from the
        /// current one. Assigning the same gateway again returns without raising the event.
        /// </summary>
        public T Selected
        {
            // While suspended this returns null, but the last choice is still in the stored
            // settings.
            get
            {
                // In suspend state the selected gateway is equal to null, but still selected.
                return selected;
            }
            set
            {
                T previousGateway = null;

                // The lock is shared with Suspend, Resume and Save. Suspend sets this property
                // while it already holds the lock, which works because Monitor locks are reentrant
                // on the same thread.
                lock (this)
                {
                    // The previous gateway is captured inside the lock, so the event arguments
                    // match the swap that was made.
                    previousGateway = selected;
                    // Update if its not already the selected gateway.
                    if (value != selected)
                    {
                        // Passing true also updates the stored selection.
                        SetSelected(value, true);
                        // A gateway that SetSelected rejected changes nothing: no event.
                        if (value != selected)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Nothing changed. No event generation needed or allowed. :)
                        return;
                    }
                }

                // Generate the event.
                SelectedChanged(this, new SelectedChangedEventArgs<T>(previousGateway, value));
            }
        }
        /// <summary>
        /// This is only changed under the lock, by Suspend and Resume.
        /// </summary>
        public bool IsSuspended { get; private set; }
        #endregion

        #region Standard host implelemnatation

        /// <summary>
        /// One logger is shared by all instances of every closed generic type.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Inheritance and IGatewayManager

        /// <summary>
        /// Constructs the gateway manager.
        /// </summary>
        /// <param name="central">A standard central hardware abstraction used to perform the discovery.</param>
        /// <param name="createPeripheralFunction">Function that maps discoverd objects of type IPeripheral to objects of type T.</param>
        /// <param name="storageProvider">A storage proovider object that loads/saves the manager configuration.</param>
        public GatewayManager(ICentral central, Func<IPeripheral, AdvertiseInfoList, int, T> createPeripheralFunction, IGatewayManagerStorageProvider storageProvider) : base(central, createPeripheralFunction)
        {
            // Use standard values
            createByUuidFunction = createByUuidFunction;
            // Setup persistant storage
            StorageProvider = storageProvider;
            // Setup manager
            UuidFilter = new[] { new Uuid("0000AD00-0200-11E4-984A-0002A5D5C51B") };
            // Gateways not seen for this timeout get removed, except the selected one, which
            // CheckRemove keeps.
            PeripheralInvisibleTimeout = 5;
            // Removed gateways are disposed, so callers must not keep references to them after
            // removal.
            DisposePeripheralOnRemove = true;

            // Initialize
            Load();
        }
        /// <summary>
        /// Suspend clears the selection before setting IsSuspended. SetSelected then records null
        /// but skips Save, so the stored gateway survives the suspend.
        /// </summary>
        public void Suspend()
        {
            lock (this)
            {
                if (!IsSuspended)
                {
                    // This runs while the lock is held, so SelectedChanged is raised inside the
                    // lock here.
                    Selected = null;
                    // Scan may have been active
                    wasScanning = IsScanning;
                    // The scan state must be read before StopScan, or wasScanning would always be
                    // false.
                    StopScan();
                    IsSuspended = true;
                    // Calling Suspend a second time raises nothing.
                    Suspended(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Resume does not restore the selection. The caller must select a gateway again.
        /// </summary>
        public void Resume()
        {
            lock (this)
            {
                if (IsSuspended)
                {
                    // This flag is cleared before the scan restarts, so the manager is no longer
                    // suspended when the scan begins.
                    IsSuspended = false;
                    if (wasScanning)
                    {
                        // Restart the scan if was scanning at suspend.
                        StartScan();
                    }
                    // This is raised inside the lock, only on the transition out of suspend.
                    Resumed(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// These events start with empty handlers, so they can be raised without a null check.
        /// </summary>
        public event EventHandler<SelectedChangedEventArgs<T>> SelectedChanged = (e, p) => { };
        public event EventHandler Suspended = (e, p) => { };
        public event EventHandler Resumed = (e, p) => { };

        #endregion

        #region Implementation details

        /// <summary>
        /// This field is accessed under lock(this) by the setter.
        /// </summary>
        private T selected;
        /// <summary>
        /// If loading fails, the defaults from Load stay in place.
        /// </summary>
        private GatewayManagerSettings settings;
        private readonly Func<Uuid, T> createByUuidFunction;
        private IGatewayManagerStorageProvider StorageProvider { get; set; }

        /// <summary>
        /// This holds the scan state captured by the last Suspend. Resume reads it.
        /// </summary>
        private bool wasScanning = false;

        /// <summary>
        /// Load keeps the default settings when there is no storage provider or when loading
        /// throws.
        /// </summary>
        private void Load()
        {
            // Setup default settings
            settings = new GatewayManagerSettings();

            if (StorageProvider != null)
            {
                // Read the stored settings if possible
                try
                {
                    // The loaded object replaces the defaults as a whole.
                    settings = StorageProvider.LoadConfiguration();
                }
                catch (Exception e)
                {
                    // A load failure is logged and not rethrown, so construction still succeeds.
                    Log.Error("Failed to load the settings", e);
                }
            }
        }
        /// <summary>
        /// Save does nothing without a storage provider. Write failures are logged, not thrown.
        /// </summary>
        private void Save()
        {
            if (StorageProvider != null)
            {
                // The lock keeps the saved settings from changing while they are written.
                lock (this)
                {
                    try
                    {
                        // Store the settings
                        StorageProvider.SaveConfiguration(settings);
                    }
                    catch (Exception e)
                    {
                        Log.Error("Failed to store the settings", e);
                    }
                }
            }
        }
        /// <summary>
        /// Every gateway is reset to Visible first, so at most one gateway is ever Persistant.
        /// </summary>
        private void SetSelected(T gateway, bool updateSettings)
        {
            // Reset selected gateway
            foreach (T peripheral in Peripherals)
            {
                // Null entries in the peripheral list are skipped.
                if (peripheral != null)
                {
                    peripheral.Mode = PeripheralMode.Visible;
                }

            }
            // The old selection may already be gone from Peripherals, so it is reset separately.
            if (selected != null)
            {
                selected.Mode = PeripheralMode.Visible;
            }

            // Verify that the gateway can be selected...
            if (gateway != null && !Peripherals.Any(p => p.Uuid.Equals(gateway.Uuid)))
            {
                // That's an exception
                Log.Error("Selected gateway not found in list of gateways");
                // A gateway that is not in the list leaves the selected field unchanged and the
                // settings untouched.
                return;
            }

            selected = gateway;
            // While suspended, the new gateway is not pinned as Persistant.
            if ((selected != null) && (!IsSuspended))
            {
                selected.Mode = PeripheralMode.Persistant;
            }

            // The virtual gateway UUID is never written to the stored settings.
            if (updateSettings)
            {
                // Add the stored selected gateway
                if ((Selected != null) && Selected.Uuid.Equals(new Uuid(settings.VIRTUAL_GW_UUID)))
                {
                    // The virtual gateway should not be stored since it can move around.
                    return;
                }
                // A null selection is recorded in memory, but the branch below only saves a
                // non-null selection.
                settings.Selected = Selected == null ? null : Selected.Uuid;
                if (Selected != null)
                {
                    Save();
                }
            }
        }
        /// <summary>
        /// Any gateway other than the current selection may be removed.
        /// </summary>
        protected override bool CheckRemove(T peripheral)
        {
            if (Selected != null)
            {
                // Never remove the selected gateway
                if (Selected.Uuid.Equals(peripheral.Uuid))
                {
                    // Keeping the selected gateway stops the invisible timeout from dropping it.
                    return false;
                }
            }

            return true;
        }
        #endregion

    }
}
