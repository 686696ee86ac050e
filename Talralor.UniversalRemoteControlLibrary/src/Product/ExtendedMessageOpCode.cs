/*
 * Byte-sized opcodes for extended messages; defined values run 0x02 to 0x06, none for 0x00 or
 * 0x01.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    internal enum ExtendedMessageOpCode : byte
    {
        SetLuxAtDesk = 0x02,
        SetLevel = 0x03,
        /// <summary>
        /// Set Night Mode Level.
        /// </summary>
        SetNightModeTimer = 0x04,
        SetDaliAddressingMode = 0x05,
        GetDaliAddressingMode = 0x06
    }
}
