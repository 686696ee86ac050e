/*
 * Relay targets 0x00 to 0x02, plus NoChange as 0x03.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Relay
    {
        Light = 0x00,

        HVAC = 0x01,

        CutOff = 0x02,

        NoChange = 0x03
    }
}
