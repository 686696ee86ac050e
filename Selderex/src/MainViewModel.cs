/*
 * Central view model linking the UI to the gateway layer. It tracks connection and battery state
 * from IGatewayCenterManager events and exposes the selected product and its capabilities through
 * GatewayManager. It also sends commands, configurations and names to the gateway. Gateway
 * connect, disconnect, rename and light events are marshalled to the UI thread through Device
 * before listeners are notified. The four command-sending methods share a single-permit semaphore
 * so only one runs at a time. They set IsBusy around the work and log failures instead of
 * rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talralor.BleLibrary;
using Talralor.BleLibrary.Extention;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Product;
using Selderex.Models.Gateways;
using System.Threading;

namespace Selderex
{
    /// <summary>
    /// View model for all common tasks
    /// </summary>
    public class MainViewModel : SelderexViewModel
    {
        private bool isBusy;

        private readonly ILog logger;




        public bool IsBusy
        {
            get { return isBusy; }
            set { Set(ref isBusy, value); }
        }



        /// <summary>
        /// Read live from the center manager; bound views learn of changes only through the
        /// RaisePropertyChanged calls in the connect and disconnect handlers.
        /// </summary>
        public bool IsConnected => gwCenterManager.IsConnected;

        public string GatewayName => CurrentGateway.Name;


        /// <summary>
        /// The setter forwards to GatewayManager.SetProduct and fires ProductChanged only when that
        /// reports a change; no PropertyChanged is raised for this property.
        /// </summary>
        public ProductInfo SelectedProduct
        {
            get { return gwManager.ProductInfo; }
            set
            {
                if (gwManager.SetProduct(value))
                {
                    ProductChanged();
                }
            }

        }

        /// <summary>
        /// True when the product supports any of the three DALI modes.
        /// </summary>
        public bool IsDali => (IsDaliBroadcastSupported || IsDaliComfortSupported || IsDaliBasicSupported);

        public bool IsDuo => (SelectedProduct.Type == ProductType.SG360PresenceMasterDuo24m);

        public bool IsDaliBroadcastSupported => gwManager.Product.IsDaliBroadcastSupported;

        public bool IsDaliComfortSupported => gwManager.Product.IsDaliComfortSupported;

        public bool IsDaliBasicSupported => gwManager.Product.IsDaliBasicSupported;

        public bool IsGatewayCenterManagerSuspended => gwCenterManager.IsSuspended;

        /// <summary>
        /// Stays at 100 until a battery event arrives or GetBatteryLevel reads a value.
        /// </summary>
        public int BatteryLevel { get; private set; } = 100;

        /// <summary>
        /// Initialised with an empty delegate so raising it without subscribers does not throw; the
        /// same holds for the other two events.
        /// </summary>
        public event EventHandler<byte> BatteryLevelUpdate = delegate { };

        private readonly IGatewayCenterManager gwCenterManager;

        private readonly GatewayManager gwManager;

        public event EventHandler<AmbientLightMeasurementEventArgs> AmbientLightChange = delegate { };

        public event Action ProductChanged = delegate { };


        public MainViewModel(ILog logger, IGatewayCenterManager gwCenterManager, GatewayManager gwManager, AppSettingsService appSettings,ProductsRepository repo)
        {
            this.logger = logger;
            this.gwCenterManager = gwCenterManager;
            this.gwManager = gwManager;
            gwCenterManager.Connected += OnManagerConnected;
            gwCenterManager.Disconnected += OnManagerDisconnected;
            gwCenterManager.BatteryLevelUpdated += OnBatteryLevelUpdated;
            // Goes through the SelectedProduct setter, so the restored or default product is
            // applied to GatewayManager during construction.
            SelectedProduct = appSettings.LastProduct ?? repo.GetDefaultProduct();
            // Initial and maximum count of 1 makes this a mutual-exclusion lock for the command
            // methods.
            CommandSemaphore = new SemaphoreSlim(1, 1);
        }

        /// <summary>
        /// Runs on whatever thread raises the event; unlike the connection handlers it is not
        /// marshalled to the UI thread.
        /// </summary>
        private void OnBatteryLevelUpdated(object sender, BatteryLevelUpdateEventArgs e)
        {
            BatteryLevel = e.Level;
            BatteryLevelUpdate(this, e.Level);
        }


        public bool IsCommandSupported(Command command)
        {
            return gwManager.Product.SupportedCommand().IsSupported(command);
        }


        private void OnManagerConnected(object sender, ConnectedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Attaches the newly selected gateway to the product before announcing the new
                // connection state.
                gwManager.Product.Gateway = gwCenterManager.Selected;
                RaisePropertyChanged(nameof(IsConnected));
            });
        }


        private void OnManagerDisconnected(object sender, DisconnectedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {

                gwManager.Product.Gateway = null;

                RaisePropertyChanged(nameof(IsConnected));
            });
        }


        /// <summary>
        /// Subscribed only by SetGatewayName, so renames made elsewhere do not refresh GatewayName.
        /// </summary>
        private void OnGatewayNameChanged(object sender, NameUpdatedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(nameof(GatewayName));
            });
        }




        #region Command Sending
        /// <summary>
        /// Gets the battery level.
        /// </summary>
        /// <returns>The battery level.</returns>
        public async Task<int> GetBatteryLevel()
        {
            if (CurrentGateway != null)
            {
                var rawLevel = await CurrentGateway.GetBatteryLevel();
                // The factor is about 100/255, mapping a raw byte onto a percentage; a raw value
                // of 128 gives 50.196, truncated to 50.
                float percent = (0.392156870f * rawLevel);
                BatteryLevel = (int)percent;
                return (int)percent;
            }
            // With no gateway selected this returns 0 and leaves BatteryLevel unchanged.
            return 0;
        }


        public async Task EnOceanSendZoneDayGroupsCommand()
        {
            await CommandSemaphore.WaitAsync();

            try
            {
                IsBusy = true;
                try
                {
                    // The two commands are sent in order; if the first throws, the second is not
                    // sent.
                    await gwManager.SendCommand(Command.ZoneAutomaticOn, CancellationToken.None);
                    await gwManager.SendCommand(Command.DayLightZone, CancellationToken.None);
                }
                catch (BleException exception)
                {
                    logger.WarnFormat("Failed to send command ({0})", exception.Result);
                }
                catch (Exception exception)
                {
                    logger.Warn("Failed to send command", exception);
                }
                // Reset here and not in finally; the inner catches take every Exception, so a
                // failed send still reaches this line.
                IsBusy = false;

            }
            finally
            {
                // Released in finally so the lock is freed even if something escapes the inner
                // handlers.
                CommandSemaphore.Release();
            }
        }

        public async Task EnOceanSendZoneCommand(int zone)
        {
            await CommandSemaphore.WaitAsync();

            try
            {
                IsBusy = true;
                try
                {
                    await gwManager.SendCommand(Command.ZoneAutomaticOn, CancellationToken.None);
                    // Zones other than 3 and 4 send only ZoneAutomaticOn.
                    if (zone == 3)
                    {
                        await gwManager.SendCommand(Command.SecZone3, CancellationToken.None);
                    }
                    else if (zone == 4)
                    {
                        await gwManager.SendCommand(Command.SecZone4, CancellationToken.None);
                    }
                }
                catch (BleException exception)
                {
                    logger.WarnFormat("Failed to send command ({0})", exception.Result);
                }
                catch (Exception exception)
                {
                    logger.Warn("Failed to send command", exception);
                }

                IsBusy = false;
            }
            finally
            {
                CommandSemaphore.Release();
            }
        }

        public async Task SendCommand(Command command, CancellationToken token = default(CancellationToken), int zone = 0)
        {
            // The token is not passed to WaitAsync, so it cancels the send but not the wait for
            // the lock; a cancellation that surfaces as an exception is logged like any other
            // failure.
            await CommandSemaphore.WaitAsync();

            try
            {
                IsBusy = true;
                try
                {
                    await gwManager.SendCommand(command, token, zone);
                    
                    // Logged only after the send completed without throwing.
                    logger.Info($"Command sent: {command.ToString()}, Zone:{zone}");
                }
                catch (BleException exception)
                {
                    logger.WarnFormat("Failed to send command ({0})", exception.Result);
                }
                catch (Exception exception)
                {
                    logger.Warn("Failed to send command", exception);
                }

                IsBusy = false;
            }
            finally
            {
                CommandSemaphore.Release();
            }
        }

        public async Task SendLuxLevelAtDesk(ushort[] luxLevel)
        {
            await CommandSemaphore.WaitAsync();

            try
            {
                IsBusy = true;
                try
                {
                    // Array index i addresses zone i+1, and zero entries are skipped. For example,
                    // {0, 300, 500} sends 300 to zone 2 and 500 to zone 3. A failure stops the
                    // remaining zones.
                    for (int i = 0; i < luxLevel.Length; i++)
                    {
                        if (luxLevel[i] > 0)
                        {
                            await gwManager.SendCommand(Command.SetLuxAtDesk, CancellationToken.None, i+1, luxLevel[i]);
                           
                        }
                    }
                    
                }
                catch (BleException exception)
                {
                    logger.WarnFormat("Failed to send command ({0})", exception.Result);
                }
                catch (Exception exception)
                {
                    logger.Warn("Failed to send command", exception);
                }

                IsBusy = false;
            }
            finally
            {
                CommandSemaphore.Release();
            }
        }

        /// <summary>
        /// Does not take the command lock, so it can overlap a running command.
        /// </summary>
        public async Task SendConfiguration(SettingsBase settings)
        {
            IsBusy = true;
            try
            {

                // Changes the caller's settings object before it is sent.
                settings.OverrideUnusedSettingsWithDefault();
                await gwManager.SendConfiguration(settings);

            }
            catch (BleException exception)
            {
                logger.WarnFormat("Failed to send configuration ({0})", exception.Result);
            }
            catch (Exception exception)
            {
                logger.Warn("Failed to send configuration", exception);
            }
            IsBusy = false;
        }

        public async Task SetGatewayName(string name)
        {
            IsBusy = true;
            try
            {
                // Removing before adding keeps exactly one subscription across repeated renames;
                // with no gateway selected, the null dereference is caught and logged.
                gwCenterManager.Selected.NameUpdated -= OnGatewayNameChanged;
                gwCenterManager.Selected.NameUpdated += OnGatewayNameChanged;
                await gwCenterManager.Selected.SetDeviceName(name);
            }
            catch (BleException exception)
            {
                logger.WarnFormat("Failed to set name ({0})", exception.Result);
            }
            catch (Exception exception)
            {
                logger.Warn("Failed to set name", exception);
            }
            IsBusy = false;
        }


        #endregion



        public bool IsSensSupported()
        {
            SupportedList<Sensitivity> sensitivities;

            gwManager.Product.SupportedSensitivity(out sensitivities);

            // A null list and an empty list both count as unsupported.
            if (sensitivities == null || sensitivities.List.Length == 0)
            {
                return false;
            }
            return true;

        }

        public bool IsLightLevelSupported()
        {
            SupportedList<LightLevel> list;

            gwManager.Product.SupportedLightLevel(out list);

            if (list == null || list.List.Length == 0)
            {
                return false;
            }
            return true;

        }

        public bool IsLightLevelSupported(LightLevel lux)
        {
            SupportedList<LightLevel> list;

            gwManager.Product.SupportedLightLevel(out list);

            // Unlike the overload above, this checks membership of one specific level.
            if (list == null || !list.IsSupported(lux))
            {
                return false;
            }
            return true;

        }

        #region Ambient Light Measurement

        /// <summary>
        /// Activate Ambient Light Measurement
        /// </summary>
        /// <returns></returns>
        public async Task StartMeasuringAmbientLight()
        {
            // Does nothing when no gateway is selected or it lacks measurement support; the
            // handler is attached only after enabling succeeds.
            if (CurrentGateway != null)
            {
                if (CurrentGateway.IsAmbientLightMeasurementSupported)
                {
                    await CurrentGateway.EnableAmbientLightMeasurement();
                    CurrentGateway.AmbientLightMeasurement += OnAmbientLightMeasurementChanged;
                }
            }
        }


        /// <summary>
        /// Ambient Light Measurement is Supported
        /// </summary>
        /// <returns></returns>
        public bool IsAmbientLightMeasurementSupported()
        {
            if (CurrentGateway != null)
            {
                return CurrentGateway.IsAmbientLightMeasurementSupported;
            }

            return false;
        }


        /// <summary>
        /// Deactivate Ambient Light Measurement
        /// </summary>
        /// <returns></returns>
        public async Task StopMeasuringAmbientLight()
        {
            if (CurrentGateway != null)
            {
                if (CurrentGateway.IsAmbientLightMeasurementSupported)
                {
                    // Disables first, then detaches the handler.
                    await CurrentGateway.DisableAmbientLightMeasurement();
                    CurrentGateway.AmbientLightMeasurement -= OnAmbientLightMeasurementChanged;
                }
            }
        }


        /// <summary>
        /// Called when [ambient light measurement changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AmbientLightMeasurementEventArgs"/> instance containing the event data.</param>
        private void OnAmbientLightMeasurementChanged(object sender, AmbientLightMeasurementEventArgs args)
        {
            if (AmbientLightChange != null)
            {

                // Measurements are forwarded to the UI thread with their original arguments.
                Device.BeginInvokeOnMainThread(() =>
                {
                    AmbientLightChange(this, args);
                });
            }
        }

        /// <summary>
        /// Null when nothing is selected; the battery and ambient-light methods check for that.
        /// </summary>
        public IGateway CurrentGateway => gwCenterManager.Selected;

        /// <summary>
        /// Shared lock for the four command-sending methods.
        /// </summary>
        private readonly SemaphoreSlim CommandSemaphore;

        #endregion
    }
}
