namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// Communication interface allowing for storing setting on persistent storage.
    /// </summary>
    public interface IGatewayManagerStorageProvider
    {
        /// <summary>
        /// Implementations may throw. The manager logs the error and continues.
        /// </summary>
        void SaveConfiguration(GatewayManagerSettings configuration);

        /// <summary>
        /// If this throws, the manager keeps its default settings.
        /// </summary>
        GatewayManagerSettings LoadConfiguration();
    }
}
