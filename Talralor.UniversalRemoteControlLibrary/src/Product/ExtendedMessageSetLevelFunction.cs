/*
 * Internal byte-sized selector with consecutive values 0 to 5; casting to byte yields them
 * directly.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    internal enum ExtendedMessageSetLevelFunction : byte
    {
        Presence = 0,
        Absence = 1,
        Standby = 2,
        NoDlc = 3,
        OnlyOn = 4,
        /// <summary>
        /// Timer Time Value.
        /// </summary>
        TimerTimeValue = 5
    }
}
