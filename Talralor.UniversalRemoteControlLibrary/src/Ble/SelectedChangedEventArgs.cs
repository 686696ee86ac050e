using System;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// Arguments for the GatewayManager.SelectedChanged event which expresses that the selected gateway has changed.
    /// </summary>
    public class SelectedChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Previously selected gateway, null if none was selected.
        /// </summary>
        public T Previous { get; private set; }
        /// <summary>
        /// New selected gateway, null if none is selected.
        /// </summary>
        public T New { get; private set; }

        /// <summary>
        /// Either argument may be null: null for previous when nothing was selected, or null for
        /// the new value on deselect or suspend.
        /// </summary>
        public SelectedChangedEventArgs(T previousGateway, T newGateway)
        {
            Previous = previousGateway;
            New = newGateway;
        }
    }
    
}
