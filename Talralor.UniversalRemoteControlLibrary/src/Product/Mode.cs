namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// The explicit values run from 0x00 to 0x0B. NoChange is 0x04.
    /// </summary>
    public enum Mode
    {
        Room = 0x00,

        Corridor = 0x01,

        Auto = 0x02,

        SemiAuto = 0x03,

        NoChange = 0x04,

        Onlighter = 0x05,

        OnlighterOffAbsence = 0x06,

        Timed = 0x07,

        Test = 0x08,

        Presence = 0x09,

        Presence15Minutes = 0x0A,

        PresenceMaster = 0x0B
    }
}
