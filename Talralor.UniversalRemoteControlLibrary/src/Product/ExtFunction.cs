namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// OnOff is 0 and OnOnly is 1.
    /// </summary>
    public enum ExtFunction
    {
        /// <summary>
        /// Function on/off.
        /// </summary>
        OnOff = 0,

        /// <summary>
        /// Function on only.
        /// </summary>
        OnOnly = 1,
    }
}
