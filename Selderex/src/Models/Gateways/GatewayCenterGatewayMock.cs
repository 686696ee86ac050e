using Talralor.BleLibrary;
using Talralor.BleLibrary.Extention;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Service.DFU.Basic;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using Talralor.UniversalRemoteControlLibrary.Utility;
using Selderex.Models;
using Selderex.Models.Gateways;
using CommonServiceLocator;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Selderex.Models.Gateways
{
    /// <summary>
    /// Stands in for a real gateway: each instance runs its own background thread that plays out
    /// connect, a one-time update and disconnect with fixed delays, and answers gateway calls after
    /// short delays with fixed or random data.
    /// </summary>
    public class GatewayCenterGatewayMock : IGateway
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdate;

        private PeripheralState state;
        private PeripheralMode mode;
        private bool simulateUpdate;
        public int ReconnectAfterFailedConnectTimeoutDefault { get { return 5000; } }
        public int ReconnectAfterDisconnectTimeoutDefault { get { return 5000; } }
        public int RssiIntervalDefault { get; }

        /// <summary>
        /// Every event starts with an empty delegate, so the code can raise it directly without a
        /// null check even when nobody has subscribed.
        /// </summary>
        public event EventHandler<PeripheralStateChangedEventArgs> StateChanged = delegate { };
        public event EventHandler<RssiUpdatedEventArgs> RssiUpdated = delegate { };
        public event EventHandler<NameUpdatedEventArgs> NameUpdated = delegate { };
        public event EventHandler PeripheralUpdated = delegate { };
        public event EventHandler<IsConnectableUpdatedEventArgs> IsConnectableUpdated = delegate { };

        public event EventHandler<EstablishStartedEventArgs> EstablishStarted = delegate { };
        public event EventHandler<EstablishSucceededEventArgs> EstablishSucceeded = delegate { };
        public event EventHandler<EstablishFailedEventArgs> EstablishFailed = delegate { };

        public event EventHandler<TeardownStartedEventArgs> TeardownStarted = delegate { };
        public event EventHandler<TeardownSucceededEventArgs> TeardownSucceeded = delegate { };
        public event EventHandler<TeardownFailedEventArgs> TeardownFailed = delegate { };

        public event EventHandler<UpdateStartedEventArgs> UpdateStarted = delegate { };
        public event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded = delegate { };
        public event EventHandler<UpdateFailedEventArgs> UpdateFailed = delegate { };

        public PeripheralState State {
            get { return state; }
            private set {
                var oldState = state;
                state = value;

                // Raised on every assignment, even when the new state equals the old one, so
                // subscribers can see repeated transitions to the same state.
                EventHelper.TriggerEvent(StateChanged, this, new PeripheralStateChangedEventArgs(oldState, state));
            }
        }

        public PeripheralMode Mode {
            get { return mode; }
            set {
                // Returning early on an unchanged mode keeps a repeated assignment from signalling
                // establish or teardown a second time.
                if (mode == value) {
                    return;
                }

                mode = value;

                // Switching to either the P2P or the observe mode starts an establish run on the
                // mock thread. Switching back to MODE0_OPENED starts a teardown.
                if (Mode == PeripheralMode.MODE1_CONNECT_P2P) {
                    eventEstablish.Set();
                }

                if (Mode == PeripheralMode.MODE2_OBSERVE_ADVERTISEMENTS) {
                    eventEstablish.Set();
                }

                if (Mode == PeripheralMode.MODE0_OPENED) {
                    eventTeardown.Set();
                }
            }
        }

        // Settable
        public int ConnectTimeout { get; set; }
        public int DiscoverServicesTimeout { get; set; }
        public int DisconnectTimeout { get; set; }
        public int ReconnectAfterDisconnectTimeout { get; set; }
        public int ReconnectAfterFailedConnectTimeout { get; set; }
        public int ReconnectTimeout { get; set; }
        public int RssiInterval { get; set; }
        public IPeripheral Peripheral { get; set; }

        public Talralor.BleLibrary.Uuid Uuid { get; private set; }

        private string name;
        public string Name {
            get { return name; }

            set {
                name = value;

                // Raised on every set, including the one in the constructor, which runs before any
                // outside subscriber can attach.
                NameUpdated(this, new NameUpdatedEventArgs(value));
            }
        }

        public int Rssi { get; set; }
        public DateTime LastSeen { get; set; }

        /// <summary>
        /// Always false. Dispose only ends the polling thread, so an instance never reports itself disposed.
        /// </summary>
        public bool IsDisposed { get { return false; } }

        public bool DeviceInformationServiceAvailable { get; private set; }
        public string ModelNumber { get; private set; }
        public string FirmwareRevision { get; private set; }
        public string SoftwareRevision { get; private set; }
        public string HardwareRevision { get; private set; }
        public string SerialNumber { get; private set; }
        public string ManufacturerName { get; private set; }
        public DfuController UpdateController { get; }
        public bool IsConnectable { get; set; }

        private readonly AutoResetEvent eventEstablish;
        private readonly AutoResetEvent eventTeardown;
        private readonly AutoResetEvent eventAbort;

        private readonly AppSettingsService appSettings;
        private volatile bool isAmbientLightMeasurementOn;

        public GatewayCenterGatewayMock(Talralor.BleLibrary.Uuid uuid, string name)
        {
            // Log is static, so this debug level applies to every instance of this class, not just
            // the new one.
            Log.Level = LogLevel.Debug;

            this.Uuid = uuid;
            this.Name = name;

            appSettings = ServiceLocator.Current.GetInstance<AppSettingsService>();
            // True only until the first establish run completes, so only the first connection
            // shows the update sequence.
            simulateUpdate = true;


            eventEstablish = new AutoResetEvent(false);
            eventTeardown = new AutoResetEvent(false);
            eventAbort = new AutoResetEvent(false);
            eventEstablish.Reset();
            eventTeardown.Reset();
            eventAbort.Reset();

            StateChanged += OnStateChanged;

            // A background thread does not keep the process alive. Each instance gets its own
            // thread, which stays in its loop until eventAbort is signalled.
            Thread t = new Thread(new ThreadStart(GatewayMockThread)) { IsBackground = true, Name = "GatewayMock Thread" };
            t.Start();
        }

        public void Establish()
        {
            // In MODE0_OPENED the request is ignored silently, while EstablishAsync throws in that
            // mode.
            if (Mode != PeripheralMode.MODE0_OPENED) {
                eventEstablish.Set();
            }
        }

        public async Task EstablishAsync(int timeout = 25000)
        {
            Exception establishException = null;
            // A fresh event per call means each waiter is released only by the outcome raised
            // while its own handlers were attached.
            AutoResetEvent establishCompleted = new AutoResetEvent(false);

            EventHandler<EstablishSucceededEventArgs> establishSucceededEventHandler = (sender, e) => {
                establishException = null;

                establishCompleted.Set();
            };

            EventHandler<EstablishFailedEventArgs> establishFailedEventHandler = (sender, e) => {
                establishException = e.Exception;

                establishCompleted.Set();
            };

            if (Mode == PeripheralMode.MODE0_OPENED) {
                throw new Talralor.BleLibrary.NotSupportedException($"Manual initiation of connection teardown not allowed in mode '{Mode}'");
            }

            try {
                // The handlers are attached before signalling, so a fast run on the mock thread
                // cannot raise its outcome before anyone is listening.
                EstablishSucceeded += establishSucceededEventHandler;
                EstablishFailed += establishFailedEventHandler;

                this.eventEstablish.Set();

                // WaitAny blocks, so it runs on a long-running task and the caller stays free.
                // Index 0 is completion, index 1 is eventAbort. The first establish takes about
                // 3010 ms (300+500+200+1000+10+300+500+200). Later ones take about 1000 ms. Both
                // fit the 25000 ms default.
                int i = await Task.Factory.StartNew(() => WaitHandle.WaitAny(new WaitHandle[] { establishCompleted, eventAbort }, timeout),
                                                                             CancellationToken.None,
                                                                             TaskCreationOptions.LongRunning,
                                                                             TaskScheduler.Default);

                if (i == WaitHandle.WaitTimeout) {
                    establishException = new BleException(BleResult.RESULT_TIMEOUT, "Timeout on link establishment");
                }

                if (i == 1) { // eventAbort
                    establishException = new BleException(BleResult.RESULT_CANCEL, "Teardown canceled");
                }

            } finally {
                // The handlers are detached in finally, so a timeout or cancel leaves nothing
                // subscribed that a later outcome could fire.
                EstablishSucceeded -= establishSucceededEventHandler;
                EstablishFailed -= establishFailedEventHandler;
            }

            // The exception is thrown only after the handlers are removed, so the throw cannot
            // leave a subscription behind.
            if (establishException != null) {
                throw establishException;
            }
        }

        public void Teardown()
        {
            if (Mode != PeripheralMode.MODE0_OPENED) {
                eventTeardown.Set();
            }
        }

        public async Task TeardownAsync(int timeout = 3000)
        {
            Exception teardownException = null;
            AutoResetEvent teardownCompleted = new AutoResetEvent(false);

            EventHandler<TeardownSucceededEventArgs> teardownSucceededEventHandler = (sender, e) => {
                teardownException = null;

                teardownCompleted.Set();
            };

            EventHandler<TeardownFailedEventArgs> teardownFailedEventHandler = (sender, e) => {
                teardownException = e.Exception;

                teardownCompleted.Set();
            };

            if (Mode == PeripheralMode.MODE0_OPENED) {
                throw new Talralor.BleLibrary.NotSupportedException($"Manual initiation of connection teardown not allowed in mode '{Mode}'");
            }

            try {
                TeardownSucceeded += teardownSucceededEventHandler;
                TeardownFailed += teardownFailedEventHandler;

                Log.Debug("Teardown initiated on async request");
                eventTeardown.Set();

                // The 3000 ms default covers the mock's 500 ms disconnect delay.
                int i = await Task.Factory.StartNew(() => WaitHandle.WaitAny(new WaitHandle[] { teardownCompleted, eventAbort }, timeout),
                                                                             CancellationToken.None,
                                                                             TaskCreationOptions.LongRunning,
                                                                             TaskScheduler.Default);

                if (i == WaitHandle.WaitTimeout) {
                    teardownException = new BleException(BleResult.RESULT_TIMEOUT, "Timeout on link teardown");
                }

                if (i == 1) { // eventAbort
                    teardownException = new BleException(BleResult.RESULT_CANCEL, "Teardown canceled");
                }

            } finally {
                TeardownSucceeded -= teardownSucceededEventHandler;
                TeardownFailed -= teardownFailedEventHandler;
            }

            if (teardownException != null) {
                throw teardownException;
            }
        }

        public void Update(UpdateSetup updateSetup)
        {
        }

        public async Task UpdateAsync(UpdateSetup updateSetup, int timeout = 60000)
        {
        }

        private void OnStateChanged(object sender, PeripheralStateChangedEventArgs e)
        {
        }

        private async void GatewayMockThread()
        {
            try {
                bool abort = false;
                // When several handles are signalled together, WaitAny returns the lowest index.
                // So teardown takes precedence over abort, and abort over establish.
                WaitHandle[] waitHandles = new WaitHandle[] { eventTeardown, eventAbort, eventEstablish };

                do {
                    // The 100 ms timeout returns WaitHandle.WaitTimeout, which lies outside the
                    // array range and is filtered out by the bounds check below.
                    int ix = WaitHandle.WaitAny(waitHandles, 100);

                    if ((ix >= 0) && (ix < waitHandles.Length)) {
                        // Abort
                        if (waitHandles[ix] == eventAbort) {
                            abort = true;
                        }
                        // Establish
                        else if (waitHandles[ix] == eventEstablish) {
                            Log.DebugFormat("{0} - Establish started", this.ToString());
                            EstablishStarted(this, new EstablishStartedEventArgs());

                            Exception exception = null;

                            try {
                                // Simulate connection steps
                                State = PeripheralState.CONNECTING;
                                // Each state assignment raises StateChanged, so subscribers see
                                // CONNECTING, CONNECTED and READY in order, 300 ms and 500 ms
                                // apart.
                                await Task.Delay(300);
                                State = PeripheralState.CONNECTED;
                                await Task.Delay(500);
                                State = PeripheralState.READY;
                                await Task.Delay(200);


                                // Simulate SW update
                                if (simulateUpdate) {
                                    UpdateStarted(this, new UpdateStartedEventArgs());
                                    // The update is reported as succeeding before the simulated
                                    // reconnect, so UpdateSucceeded handlers still see the
                                    // UPDATING state.
                                    State = PeripheralState.UPDATING;
                                    await Task.Delay(1000);
                                    UpdateSucceeded(this, new UpdateSucceededEventArgs());

                                    // Simulate new connection setup
                                    State = PeripheralState.DISCONNECETED;
                                    await Task.Delay(10);
                                    State = PeripheralState.CONNECTING;
                                    await Task.Delay(300);
                                    State = PeripheralState.CONNECTED;
                                    await Task.Delay(500);
                                    State = PeripheralState.READY;
                                    await Task.Delay(200);

                                    // Make sure update only happens once for simulation
                                    simulateUpdate = false;
                                }

                                // CONNECTED_STABLE is the only state WriteRc3Tx accepts, so RC3
                                // sends work only after this line.
                                State = PeripheralState.CONNECTED_STABLE;

                            } catch (BleException e) {
                                exception = e;
                                Log.Info(string.Format("{0} - Establish failed ({1})", ToString(), e.Result));
                            } catch (Exception e) {
                                exception = e;
                                Log.Error(string.Format("{0} - Establish failed", ToString()), e);
                            }

                            // Exactly one of EstablishSucceeded or EstablishFailed is raised per
                            // run. EstablishAsync depends on this to be released.
                            if (exception == null) {
                                EstablishSucceeded(this, new EstablishSucceededEventArgs());
                            } else {
                                EstablishFailed(this, new EstablishFailedEventArgs(exception));
                            }

                            exception = null;
                        }
                        // Teardown
                        else if (waitHandles[ix] == eventTeardown) {
                            Log.DebugFormat("{0} - Tear down started", this.ToString());
                            TeardownStarted(this, new TeardownStartedEventArgs());

                            Exception exception = null;

                            // Skipped when already DISCONNECETED, so a teardown without a prior
                            // connection does not report DISCONNECTING.
                            if (State != PeripheralState.DISCONNECETED) {
                                State = PeripheralState.DISCONNECTING;
                            }

                            try {
                                // Simulate Disconnect
                                await Task.Delay(500);

                                Log.DebugFormat("{0} - Tear down done", this.ToString());

                            } catch (BleException e) {
                                exception = e;
                                Log.Info(string.Format("{0} - Tear down failed ({1})", ToString(), e.Result));
                            } catch (Exception e) {
                                exception = e;
                                Log.Error(string.Format("{0} - Tear down failed", ToString()), e);
                            }


                            if (exception == null) {
                                TeardownSucceeded(this, new TeardownSucceededEventArgs());
                            } else {
                                TeardownFailed(this, new TeardownFailedEventArgs(exception));
                            }

                            // The state is set after the teardown outcome events, so their
                            // handlers still see DISCONNECTING or the earlier state.
                            State = PeripheralState.DISCONNECETED;

                            exception = null;
                        }
                    }
                } while (!abort);

            } catch (Exception e) {
                // Any exception escaping the loop ends the thread for good. After that, establish
                // and teardown requests are no longer served.
                Log.Fatal(string.Format("{0} - Gateway Mock Thread failed", ToString()), e);
            }
        }

        #region Gateway members

        public Task WriteControlPoint(byte category, byte command)
        {
            return Task.Delay(1);
        }

        public Task WriteRc3Tx(ushort data, byte repetition = 10)
        {
            // Only this write requires CONNECTED_STABLE. The other writes are accepted in any
            // state.
            if (State != PeripheralState.CONNECTED_STABLE) {
                throw new PeripheralNotReadyException();
            }

            Log.InfoFormat("GW: Write RC3 TX (Data:0x{0:X4} Repetition:{1})", data, repetition);
            return Task.Delay(1);
        }

        public Task WriteRc3Configuration(int pause, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endDelay)
        {
            Log.InfoFormat("GW: Write RC3 configuration (Pause:{0} Logic0-On:{1} Logic0-Off:{2} Logic1-On:{3} Logic1-Off:{4} End-Delay:{5})", pause, logic0OnTime, logic0OffTime, logic1OnTime, logic1OffTime, endDelay);
            return Task.Delay(1);
        }

        public Task WriteDaliTx(byte type, byte customer, byte[] commandList)
        {
            // Bytes are written as decimal values, each followed by a space, for example {1, 20}
            // gives "1 20 ". An empty list gives an empty string. A null list throws at the
            // foreach.
            string commandText = "";
            foreach (var commandByte in commandList) {
                commandText += commandByte + " ";
            }

            Log.InfoFormat("GW: Write DALI (Type::0x{0:X2} Customer Code:0x{1:X2} \nCommands:{2})", type, customer, commandText);
            return Task.Delay(1);
        }

        public Task WriteDaliConfiguration(int pause, byte startOnTime, byte startOffTime, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endOnTime, byte endOffTime, byte endDelay)
        {
            Log.InfoFormat("GW: Write DALI configuration (Pause:{0} Start-On:{1} Start-Off:{2} Logic0-On:{3} Logic0-Off:{4} Logic1-On:{5} Logic1-Off:{6} End-On:{7} End-Off:{8} End-Delay:{9})", pause, startOnTime, startOffTime, logic0OnTime, logic0OffTime, logic1OnTime, logic1OffTime, endOnTime, endOffTime, endDelay);
            return Task.Delay(1);
        }

        /// <summary>
        /// Starts at 2. SetPowerLevel stores any int without a range check.
        /// </summary>
        int powerLevel = 2;
        public async Task<int> GetPowerLevel()
        {
            await Task.Delay(1);
            return powerLevel;
        }

        public Task SetPowerLevel(int level)
        {
            powerLevel = level;
            return Task.Delay(1);
        }
        public async Task<string> GetDeviceName()
        {
            await Task.Delay(1);
            return Name;
        }

        public Task SetDeviceName(string name)
        {
            Name = name;
            return Task.Delay(1);
        }
        public async Task<string> GetSoftwareRevision()
        {
            await Task.Delay(1);
            return "URC_1.30F0__196";
        }

        public async Task<string> GetFirmwareRevision()
        {
            await Task.Delay(1);
            return "196_196";
        }

        public bool IsAmbientLightMeasurementSupported
        {
            get { return true; }
        }

        public Task EnableAmbientLightMeasurement()
        {
            // The loop sends one reading per second, each in 0..299 because Next(300) excludes
            // 300. It runs until DisableAmbientLightMeasurement clears the flag. The flag is
            // volatile so the loop sees that change.
            Task.Run(() => {

                isAmbientLightMeasurementOn = true;
                Random rnd = new Random();

                while (isAmbientLightMeasurementOn) {
                    AmbientLightMeasurement(this, new AmbientLightMeasurementEventArgs((ushort)rnd.Next(300)));
                    Thread.Sleep(1000);
                }
            });

            // The returned task finishes at once and is not tied to the measurement loop, so
            // awaiting it does not wait for any reading.
            return Task.Run(() => {
                Console.WriteLine("EnableAmbientLightMeasurement called");
            });
        }

        public Task DisableAmbientLightMeasurement()
        {
            return Task.Run(() => {
                Console.WriteLine("DisableAmbientLightMeasurement called");


                this.isAmbientLightMeasurementOn = false;
            });
        }

        /// <summary>
        /// Both calibration factors start at 1000. Reading or writing one takes about 200 ms and
        /// accepts any ushort.
        /// </summary>
        ushort ambientLightUserCalibration = 1000;
        public async Task<ushort> GetAmbientLightUserCalibration()
        {
            await Task.Delay(200);
            return ambientLightUserCalibration;
        }

        public async Task SetAmbientLightUserCalibration(ushort factor)
        {
            await Task.Delay(200);
            ambientLightUserCalibration = factor;
        }

        ushort ambientLightFabCalibration = 1000;
        public async Task<ushort> GetAmbientLightFabCalibration()
        {
            await Task.Delay(200);
            return ambientLightFabCalibration;
        }

        public async Task SetAmbientLightFabCalibration(ushort factor)
        {
            await Task.Delay(200);
            ambientLightFabCalibration = factor;
        }

        public event EventHandler<AmbientLightMeasurementEventArgs> AmbientLightMeasurement = delegate { };

        public async Task StartSequenceRecording()
        {
            // Called on the UI thread by GatewayManager, which may then block that thread in WaitOne.
            await Task.Delay(200).ConfigureAwait(false);
        }

        public async Task StopSequenceRecording()
        {
            await Task.Delay(200);
        }

        public async Task<byte> GetBatteryLevel()
        {
            await Task.Delay(1);
            // Always reports 75, and BatteryLevelUpdate is never raised.
            return 75;
        }

        public void Dispose()
        {
            eventAbort.Set();
        }

        #endregion
    }
}
