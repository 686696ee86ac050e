/*
 * Auto and SemiAuto as 0x00 and 0x01, with NoChange as 0x02.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum ZoneMode
    {
        Auto = 0x00,

        SemiAuto = 0x01,

        NoChange = 0x02
    }
}
