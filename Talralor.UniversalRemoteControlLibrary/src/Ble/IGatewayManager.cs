using Talralor.BleLibrary.Extention;

using System;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// A specialized PeripheralMangers for gateways which operates on gateways instead of peripherals.
    /// </summary>
    public interface IGatewayManager<T> : IPeripheralManager<T> where T : IGateway
    {
        /// <summary>
        /// The selected gateway.
        /// </summary>
        T Selected
        {
            // This is read-only through the interface. Only GatewayManager exposes a setter.
            get;
        }
        /// <summary>
        /// Event expressing that the selected gateway has changed.
        /// </summary>
        event EventHandler<SelectedChangedEventArgs<T>> SelectedChanged;

        /// <summary>
        /// Suspends the managing of gateways until resume is called.
        /// </summary>
        void Suspend();
        /// <summary>
        /// True while the management if suspended.
        /// </summary>
        bool IsSuspended { get; }
        /// <summary>
        /// Resumes the management of gateways, if suspended. Scanning will be resumed based on its prior state.
        /// </summary>
        void Resume();
    }
}
