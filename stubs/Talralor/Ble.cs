// Stand-in for the maker's Talralor.BleLibrary: Uuid, results and exceptions, peripheral states, modes, interfaces and event arguments.
using System;
using System.Threading.Tasks;

namespace Talralor.BleLibrary
{
    /// <summary>
    /// A 16-byte identifier with value equality. ToString writes lower-case hex with dashes, which the
    /// string constructor reads back (either case).
    /// </summary>
    public class Uuid : IEquatable<Uuid>
    {
        private readonly byte[] bytes;

        public Uuid(byte[] bytes) { this.bytes = (byte[])bytes.Clone(); }

        public Uuid(string uuid) : this(Convert.FromHexString(uuid.Replace("-", ""))) { }

        public bool Equals(Uuid other) => other is not null && bytes.AsSpan().SequenceEqual(other.bytes);

        public override bool Equals(object obj) => Equals(obj as Uuid);

        public override int GetHashCode()
        {
            var hash = new HashCode();
            hash.AddBytes(bytes);
            return hash.ToHashCode();
        }

        public override string ToString()
        {
            string h = Convert.ToHexStringLower(bytes);
            return $"{h[..8]}-{h[8..12]}-{h[12..16]}-{h[16..20]}-{h[20..]}";
        }
    }

    public enum BleResult { RESULT_SUCCESS, RESULT_FAILED, RESULT_TIMEOUT, RESULT_CANCEL }

    public class BleException : Exception
    {
        public BleException(BleResult result, string message) : base(message) { Result = result; }

        public BleResult Result { get; }
    }

    public class NotSupportedException : Exception
    {
        public NotSupportedException(string message) : base(message) { }
    }
}

namespace Talralor.BleLibrary.Extention
{
    /// <summary>
    /// Several names share a value: Lost/Unavailable mean no link, Established/Connected/ConnectedReady
    /// mean the link is fully ready.
    /// </summary>
    public enum PeripheralState
    {
        DISCONNECETED = 0, Lost = DISCONNECETED, Unavailable = DISCONNECETED,
        CONNECTING = 1, CONNECTED = 2, READY = 3,
        CONNECTED_STABLE = 4, Established = CONNECTED_STABLE, Connected = CONNECTED_STABLE, ConnectedReady = CONNECTED_STABLE,
        DISCONNECTING = 5, UPDATING = 6
    }

    /// <summary>
    /// Mode 0 holds no link; the active modes make the peripheral connect and keep reconnecting.
    /// </summary>
    public enum PeripheralMode
    {
        MODE0_OPENED = 0, Visible = MODE0_OPENED, Suspended = MODE0_OPENED,
        MODE1_CONNECT_P2P = 1, Persistant = MODE1_CONNECT_P2P, AvailableForCommand = MODE1_CONNECT_P2P,
        Established = MODE1_CONNECT_P2P, Direct = MODE1_CONNECT_P2P,
        MODE2_OBSERVE_ADVERTISEMENTS = 2, IndirectFast = MODE2_OBSERVE_ADVERTISEMENTS
    }

    /// <summary>
    /// A peripheral as a PeripheralManager keeps it.
    /// </summary>
    public interface IManagedPeripheral : IDisposable
    {
        Uuid Uuid { get; }
        string Name { get; }
        event EventHandler<NameUpdatedEventArgs> NameUpdated;
        /// <summary>
        /// Setting an active mode makes the peripheral connect; the inactive mode makes it disconnect.
        /// </summary>
        PeripheralMode Mode { get; set; }
        DateTime LastSeen { get; set; }
        int Rssi { get; set; }
    }

    /// <summary>
    /// A managed peripheral with a link state and firmware update.
    /// </summary>
    public interface IEnhancedPeripheral : IManagedPeripheral
    {
        PeripheralState State { get; }
        event EventHandler<PeripheralStateChangedEventArgs> StateChanged;
        event EventHandler<UpdateStartedEventArgs> UpdateStarted;
        event EventHandler<UpdateSucceededEventArgs> UpdateSucceeded;
        event EventHandler<UpdateFailedEventArgs> UpdateFailed;
        void Establish();
        /// <summary>
        /// Completes when the link is established; a timeout of -1 waits forever.
        /// </summary>
        Task EstablishAsync(int timeout);
        Task TeardownAsync(int timeout);
    }

    public class PeripheralStateChangedEventArgs : EventArgs
    {
        public PeripheralStateChangedEventArgs(PeripheralState oldState, PeripheralState newState) { OldState = oldState; NewState = newState; }
        public PeripheralState OldState { get; }
        public PeripheralState NewState { get; }
    }

    public class NameUpdatedEventArgs : EventArgs
    {
        public NameUpdatedEventArgs(string name) { Name = name; }
        public string Name { get; }
    }

    public class PeripheralAddedEventArgs<T> : EventArgs
    {
        public PeripheralAddedEventArgs(T peripheral) { Peripheral = peripheral; }
        public T Peripheral { get; }
    }

    public class PeripheralRemovedEventArgs<T> : EventArgs
    {
        public PeripheralRemovedEventArgs(T peripheral) { Peripheral = peripheral; }
        public T Peripheral { get; }
    }

    public class EstablishFailedEventArgs : EventArgs
    {
        public EstablishFailedEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public class TeardownFailedEventArgs : EventArgs
    {
        public TeardownFailedEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; }
    }

    public class UpdateStartedEventArgs : EventArgs { }
    public class UpdateSucceededEventArgs : EventArgs { }
    public class UpdateFailedEventArgs : EventArgs { }
    public class EstablishStartedEventArgs : EventArgs { }
    public class EstablishSucceededEventArgs : EventArgs { }
    public class TeardownStartedEventArgs : EventArgs { }
    public class TeardownSucceededEventArgs : EventArgs { }
    public class RssiUpdatedEventArgs : EventArgs { }
    public class IsConnectableUpdatedEventArgs : EventArgs { }
    public class UpdateSetup { }

    public class PeripheralNotReadyException : Exception { }
}
