namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// The explicit values run from 0x00 to 0x04. NoChange is 0x04.
    /// </summary>
    public enum Mode
    {
        Room = 0x00,

        Corridor = 0x01,

        Auto = 0x02,

        SemiAuto = 0x03,

        NoChange = 0x04
    }
}
