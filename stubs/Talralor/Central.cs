// Stand-in for the maker's Talralor.BleLibrary radio side: central, peripheral, advertisement data, licence key, DFU.
using System;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Service;
using Talralor.BleLibrary.Utility;

namespace Talralor.BleLibrary.Local
{
    public enum BluetoothState { Unknown, Off, On }

    public class BluetoothStateChangedEventArgs : EventArgs
    {
        public BluetoothStateChangedEventArgs(BluetoothState oldState, BluetoothState newState) { OldState = oldState; NewState = newState; }
        public BluetoothState OldState { get; }
        public BluetoothState NewState { get; }
    }

    /// <summary>
    /// The Bluetooth radio. While scanning it reports each advertisement to the given callback.
    /// </summary>
    public interface ICentral
    {
        BluetoothState BluetoothState { get; }
        event EventHandler<BluetoothStateChangedEventArgs> BluetoothStateChanged;
        void StartScan(Action<IPeripheral, AdvertiseInfoList, int> advertised);
        void StopScan();
    }

    /// <summary>
    /// A central without a radio: its scan reports the advertisements given to Advertise.
    /// </summary>
    public class SimulatedCentral : ICentral
    {
        private Action<IPeripheral, AdvertiseInfoList, int> advertised;

        public BluetoothState BluetoothState { get; private set; } = BluetoothState.On;
        public event EventHandler<BluetoothStateChangedEventArgs> BluetoothStateChanged;
        public bool IsScanning => advertised != null;

        public void StartScan(Action<IPeripheral, AdvertiseInfoList, int> advertised) => this.advertised = advertised;

        public void StopScan() => advertised = null;

        /// <summary>
        /// A device with this uuid and name advertises the given service UUIDs; reported only while
        /// scanning with Bluetooth on.
        /// </summary>
        public void Advertise(Uuid uuid, string name, int rssi, params Uuid[] serviceUuids)
        {
            if (BluetoothState == BluetoothState.On)
                advertised?.Invoke(new Peripheral(uuid, name), new AdvertiseInfoList(name, serviceUuids), rssi);
        }

        public void SetBluetoothState(BluetoothState state)
        {
            var old = BluetoothState;
            BluetoothState = state;
            BluetoothStateChanged?.Invoke(this, new BluetoothStateChangedEventArgs(old, state));
        }

        private class Peripheral : IPeripheral
        {
            public Peripheral(Uuid uuid, string name) { Uuid = uuid; Name = name; }
            public Uuid Uuid { get; }
            public string Name { get; }
        }
    }
}

namespace Talralor.BleLibrary.Remote
{
    /// <summary>
    /// A remote device as the central sees it.
    /// </summary>
    public interface IPeripheral
    {
        Uuid Uuid { get; }
        string Name { get; }
    }
}

namespace Talralor.BleLibrary.Utility
{
    /// <summary>
    /// The data of one advertisement: local name and advertised service UUIDs.
    /// </summary>
    public class AdvertiseInfoList
    {
        public AdvertiseInfoList(string localName, params Uuid[] serviceUuids) { LocalName = localName; ServiceUuids = serviceUuids; }
        public string LocalName { get; }
        public Uuid[] ServiceUuids { get; }
    }
}

namespace Talralor.BleLibrary.Service.DFU.Basic
{
    public class DfuController { }
}

namespace Talralor.BleLibrary.Service
{
    /// <summary>
    /// The library's licence check: it refuses every key, so the library stays locked.
    /// </summary>
    public static class KeyManager
    {
        public static bool IsUnlocked => false;

        public static void Unlock(byte[] key) { }
    }
}

namespace Talralor.BleLibrary.Android
{
    public enum ScanMode { Auto, LowPower, Balanced, LowLatency }

    public static class BleConfiguration
    {
        public static ScanMode ScanMode { get; set; }
    }

    public static class CentralFactory
    {
        /// <summary>
        /// The platform central; refused while the library is locked.
        /// </summary>
        public static Local.ICentral GetCentral()
        {
            if (!KeyManager.IsUnlocked)
                throw new InvalidOperationException("The BLE library is locked: no valid key.");
            return new Local.SimulatedCentral();
        }
    }
}
