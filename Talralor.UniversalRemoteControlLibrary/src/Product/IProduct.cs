using System.Threading.Tasks;
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// A product sends commands and configuration through the Gateway assigned to it.
    /// </summary>
    public interface IProduct
    {
        ProductId ProductId { get; }

        Ble.IGateway Gateway { get; set; }

        /// <summary>
        /// Returns the commands this product accepts.
        /// </summary>
        SupportedList<Command> SupportedCommand();

        #region Light level functions

        /// <summary>
        /// Gets a value that specifies whether light level is supported.
        /// </summary>
        bool IsLightLevelSupported { get; }

        /// <summary>
        /// Gets the supported lightlevels.
        /// </summary>
        /// <param name="supported">An array of supported LightLevels enumeration values.</param>
        void SupportedLightLevel(out SupportedList<LightLevel> supported);

        /// <summary>
        /// Gets the number of channels that supports lightlevel control.
        /// </summary>
        int LightLevelChannels { get; }

        #endregion

        #region Sensitivity

        /// <summary>
        /// Gets a value that specifies whether sensitivity level is supported.
        /// </summary>
        bool IsSensitivitySupported { get; }

        /// <summary>
        /// Gets the supported sensitivity levels.
        /// </summary>
        /// <param name="supported">An array of supported Sensetivity enumeration values.</param>
        void SupportedSensitivity(out SupportedList<Sensitivity> supported);

        #endregion

        #region Time functions

        /// <summary>
        /// Gets a value that specifies whether time levels is supported.
        /// </summary>
        bool IsTimeSupported { get; }

        /// <summary>
        /// Gets the supported time levels.
        /// </summary>
        /// <param name="supported">An array of supported Time enumeration values.</param>
        void SupportedTime(out SupportedList<Time> supported);

        /// <summary>
        /// Returns the supported number of Zones.
        /// </summary>
        int TimeChannels { get; }

        /// <summary>
        /// Gets a value that specifies whether hvac time levels is supported.
        /// </summary>
        bool IsHvacTimeSupported { get; }

        /// <summary>
        /// Gets the supported hvac time levels.
        /// </summary>
        /// <param name="supported">An array of supported Time enumeration values not including TOn and TOff.</param>
        void SupportedHvacTime(out SupportedList<Time> supported);

        /// <summary>
        /// Gets a value that specifies whether cut off level is supported.
        /// </summary>
        bool IsCutOffSupported { get; }

        /// <summary>
        /// Gets the supported cut off value.
        /// </summary>
        /// <param name="supported">An array of supported Time enumeration values including TOn and TOff values.</param>
        void SupportedCutOff(out SupportedList<Time> supported);

        /// <summary>
        /// Gets a value that specifies whether standby time levels is supported.
        /// </summary>
        bool IsStandbyTimeSupported { get; }

        /// <summary>
        /// Gets the supported standby time levels.
        /// </summary>
        /// <param name="supported">An array of supported Time enumeration values.</param>
        void SupportedStandbyTime(out SupportedList<Time> supported);

        /// <summary>
        /// Gets a value that specifies whether percentage level is supported.
        /// </summary>
        bool IsStandbyPercentSupported { get; }

        /// <summary>
        /// Gets the supported standby percentage level.
        /// </summary>
        /// <param name="supported">An array of supported Percentage enumeration values.</param>
        void SupportedStandbyPercent(out SupportedList<Percentage> supported);

        #endregion

        #region DALI functions

        /// <summary>
        /// Gets a value indicating if product is supporting DALI Broadcast
        /// </summary>
        bool IsDaliBroadcastSupported { get; }
        /// <summary>
        /// Gets a value indicating if product is supporting DALI Basic
        /// </summary>
        bool IsDaliBasicSupported { get; }
        /// <summary>
        /// Gets a value indicating if product is supporting DALI Advanced
        /// </summary>
        bool IsDaliComfortSupported { get; }

        /// <summary>
        /// Gets a value that specifies whether night time presence level is supported.
        /// </summary>
        bool IsNightPresenceSupported { get; }

        /// <summary>
        /// Gets the supported night presence level.
        /// </summary>
        /// <param name="supported">An array of supported Percentage enumeration values.</param>
        void SupportedNightPresence(out SupportedList<Percentage> supported);

        /// <summary>
        /// Gets a value that specifies whether night time absence level is supported.
        /// </summary>
        bool IsNightAbsenceSupported { get; }

        /// <summary>
        /// Gets the supported night absence level.
        /// </summary>
        /// <param name="supported">An array of supported Percentage enumeration values.</param>
        void SupportedNightAbsence(out SupportedList<Percentage> supported);

        #endregion

        /// <summary>
        /// Sends a command to the gateway.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <param name="zone">The zone to broadcast to.</param>
        /// <param name="suppressUnlock">True if an unlock won't be invoked prior to sending the command.</param>
        Task SendCommand(Command command, int zone = 0, bool suppressUnlock = false);
        /// <summary>
        /// Sends a command to the gateway.
        /// </summary>
        /// <param name="command">The command to send.</param>
        /// <param name="zone">The zone to broadcast to.</param>
        /// <param name="data">The data to send.</param>
        Task SendCommand(Command command, int zone, ushort data);
        /// <summary>
        /// Sends a configuration to the gateway.
        /// </summary>
        /// <param name="settings">The product specific configuration to send.</param>
        Task SendConfiguration(SettingsBase settings);
    }
}
