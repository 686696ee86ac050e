namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// Active is 0 and NoActive is 1.
    /// </summary>
    public enum DaylightControl
    {
        /// <summary>
        /// Daylightcontrol Active.
        /// </summary>
        Active =0,

        /// <summary>
        /// Daylightcontrol No Active.
        /// </summary>
        NoActive = 1,
    }
}
