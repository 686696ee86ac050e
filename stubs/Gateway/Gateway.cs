// Plain stand-in of the gateway device reached over Bluetooth: the link follows the mode and the
// calls, and every write to the gateway is logged.
using System;
using System.Threading.Tasks;
using Talralor.BleLibrary;
using Talralor.BleLibrary.Extention;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Service.DFU.Basic;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Talralor.UniversalRemoteControlLibrary.Gateway
{
    public class Gateway : IGateway
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Gateway));
        private readonly IPeripheral peripheral;
        private PeripheralMode mode;
        private string name;

        public Gateway(IPeripheral peripheral)
        {
            this.peripheral = peripheral;
            name = peripheral.Name;
        }

        public Uuid Uuid => peripheral.Uuid;
        public string Name => name;
        public PeripheralState State { get; private set; }
        public DateTime LastSeen { get; set; }
        public int Rssi { get; set; }

        public PeripheralMode Mode
        {
            get => mode;
            set
            {
                mode = value;
                SetState(value == PeripheralMode.MODE0_OPENED ? PeripheralState.DISCONNECETED : PeripheralState.CONNECTED_STABLE);
            }
        }

        public event EventHandler<NameUpdatedEventArgs> NameUpdated;
        public event EventHandler<PeripheralStateChangedEventArgs> StateChanged;
        public event EventHandler<UpdateStartedEventArgs> UpdateStarted;
        public event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded;
        public event EventHandler<UpdateFailedEventArgs> UpdateFailed;
        public event EventHandler<AmbientLightMeasurementEventArgs> AmbientLightMeasurement;
        public event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdate;

        private void SetState(PeripheralState state)
        {
            var old = State;
            State = state;
            if (old != state)
            {
                StateChanged?.Invoke(this, new PeripheralStateChangedEventArgs(old, state));
            }
        }

        public void Establish() => SetState(PeripheralState.CONNECTED_STABLE);

        public Task EstablishAsync(int timeout)
        {
            Establish();
            return Task.CompletedTask;
        }

        public Task TeardownAsync(int timeout)
        {
            SetState(PeripheralState.DISCONNECETED);
            return Task.CompletedTask;
        }

        public bool DeviceInformationServiceAvailable => false;
        public string ModelNumber => null;
        public string FirmwareRevision => null;
        public string SoftwareRevision => null;
        public string HardwareRevision => null;
        public string SerialNumber => null;
        public string ManufacturerName => null;
        public DfuController UpdateController => null;
        public bool IsAmbientLightMeasurementSupported => false;

        private Task Write(string format, params object[] args)
        {
            Log.InfoFormat(format, args);
            return Task.CompletedTask;
        }

        public Task WriteControlPoint(byte category, byte command) => Write("GW: Write control point (Category:0x{0:X2} Command:0x{1:X2})", category, command);
        public Task WriteRc3Tx(ushort data, byte repetition = 10) => Write("GW: Write RC3 TX (Data:0x{0:X4} Repetition:{1})", data, repetition);
        public Task WriteRc3Configuration(int pause, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endTime) => Write("GW: Write RC3 configuration (Pause:{0})", pause);
        public Task WriteDaliTx(byte type, byte customer, byte[] commandList) => Write("GW: Write DALI (Type::0x{0:X2} Customer Code:0x{1:X2} Commands:{2})", type, customer, BitConverter.ToString(commandList));
        public Task WriteDaliConfiguration(int pause, byte startOnTime, byte startOffTime, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endOnTime, byte endOffTime, byte endDelay) => Write("GW: Write DALI configuration (Pause:{0})", pause);
        public Task EnableAmbientLightMeasurement() => Task.CompletedTask;
        public Task DisableAmbientLightMeasurement() => Task.CompletedTask;
        public Task<ushort> GetAmbientLightUserCalibration() => Task.FromResult((ushort)0);
        public Task SetAmbientLightUserCalibration(ushort factor) => Write("GW: Write user calibration ({0})", factor);
        public Task<ushort> GetAmbientLightFabCalibration() => Task.FromResult((ushort)0);
        public Task SetAmbientLightFabCalibration(ushort factor) => Write("GW: Write fab calibration ({0})", factor);
        public Task StartSequenceRecording() => Task.CompletedTask;
        public Task StopSequenceRecording() => Task.CompletedTask;
        public Task<byte> GetBatteryLevel() => Task.FromResult((byte)0);
        public Task<int> GetPowerLevel() => Task.FromResult(0);
        public Task SetPowerLevel(int level) => Write("GW: Write power level ({0})", level);
        public Task<string> GetDeviceName() => Task.FromResult(name);
        public Task<string> GetSoftwareRevision() => Task.FromResult(SoftwareRevision);
        public Task<string> GetFirmwareRevision() => Task.FromResult(FirmwareRevision);

        public Task SetDeviceName(string name)
        {
            this.name = name;
            NameUpdated?.Invoke(this, new NameUpdatedEventArgs(name));
            return Task.CompletedTask;
        }

        public void Dispose()
        {
        }
    }
}
