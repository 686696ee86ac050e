// Stand-in for the maker's peripheral manager (Talralor.BleLibrary.Extention): discovery through an ICentral.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Talralor.BleLibrary.Local;
using Talralor.BleLibrary.Remote;
using Talralor.BleLibrary.Utility;

namespace Talralor.BleLibrary.Extention
{
    public interface IPeripheralManager<T> where T : IManagedPeripheral
    {
        /// <summary>
        /// A copy of the list, safe to enumerate while discovery goes on.
        /// </summary>
        IEnumerable<T> Peripherals { get; }
        event EventHandler<PeripheralAddedEventArgs<T>> PeripheralAdded;
        event EventHandler<PeripheralRemovedEventArgs<T>> PeripheralRemoved;
        bool IsScanning { get; }
        void StartScan();
        void StopScan();
        Task RemoveAsync(IEnumerable<T> peripherals);
        Task ClearAsync();
    }

    /// <summary>
    /// Keeps the peripherals that the central's scan reports: one per Uuid, created once through the
    /// create function, dropped when unseen for PeripheralInvisibleTimeout seconds while scanning.
    /// </summary>
    public class PeripheralManager<T> : IPeripheralManager<T> where T : class, IManagedPeripheral
    {
        private readonly object sync = new object();
        private readonly List<T> peripherals = new List<T>();
        private readonly Func<IPeripheral, AdvertiseInfoList, int, T> createPeripheralFunction;
        private Timer invisibleTimer;

        public PeripheralManager(ICentral central, Func<IPeripheral, AdvertiseInfoList, int, T> createPeripheralFunction)
        {
            Central = central;
            this.createPeripheralFunction = createPeripheralFunction;
        }

        public ICentral Central { get; }

        /// <summary>
        /// Only advertisements of one of these service UUIDs are taken; null or empty takes all.
        /// </summary>
        public Uuid[] UuidFilter { get; set; }

        /// <summary>
        /// Seconds; a negative value keeps every peripheral.
        /// </summary>
        public int PeripheralInvisibleTimeout { get; set; }

        public bool DisposePeripheralOnRemove { get; set; }

        public bool IsScanning { get; private set; }

        public IEnumerable<T> Peripherals
        {
            get { lock (sync) return peripherals.ToList(); }
        }

        public event EventHandler<PeripheralAddedEventArgs<T>> PeripheralAdded;
        public event EventHandler<PeripheralRemovedEventArgs<T>> PeripheralRemoved;

        public void StartScan()
        {
            lock (sync)
            {
                if (IsScanning) return;
                IsScanning = true;
                invisibleTimer = new Timer(_ => RemoveInvisible(), null, 500, 500);
            }
            Central.StartScan(OnAdvertised);
        }

        public void StopScan()
        {
            lock (sync)
            {
                if (!IsScanning) return;
                IsScanning = false;
                invisibleTimer.Dispose();
            }
            Central.StopScan();
        }

        /// <summary>
        /// Removes unconditionally, disposes if DisposePeripheralOnRemove, raises PeripheralRemoved.
        /// </summary>
        public Task RemoveAsync(IEnumerable<T> peripherals)
        {
            foreach (T item in peripherals.ToList())
            {
                bool found;
                lock (sync) found = this.peripherals.Remove(item);
                if (!found) continue;
                if (DisposePeripheralOnRemove) item.Dispose();
                PeripheralRemoved?.Invoke(this, new PeripheralRemovedEventArgs<T>(item));
            }
            return Task.CompletedTask;
        }

        public Task ClearAsync() => RemoveAsync(Peripherals);

        /// <summary>
        /// Whether an unseen peripheral may be dropped automatically.
        /// </summary>
        protected virtual bool CheckRemove(T peripheral) => true;

        private void OnAdvertised(IPeripheral peripheral, AdvertiseInfoList advertisement, int rssi)
        {
            if (UuidFilter != null && UuidFilter.Length > 0 && !UuidFilter.Any(advertisement.ServiceUuids.Contains)) return;
            T item;
            lock (sync)
            {
                item = peripherals.FirstOrDefault(p => p.Uuid.Equals(peripheral.Uuid));
                if (item != null)
                {
                    item.LastSeen = DateTime.Now;
                    item.Rssi = rssi;
                    return;
                }
                item = createPeripheralFunction(peripheral, advertisement, rssi);
                if (item == null) return;
                item.LastSeen = DateTime.Now;
                peripherals.Add(item);
            }
            PeripheralAdded?.Invoke(this, new PeripheralAddedEventArgs<T>(item));
        }

        private void RemoveInvisible()
        {
            if (PeripheralInvisibleTimeout < 0) return;
            DateTime limit = DateTime.Now.AddSeconds(-PeripheralInvisibleTimeout);
            RemoveAsync(Peripherals.Where(p => p.LastSeen < limit && CheckRemove(p)));
        }
    }
}
