namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// Explicit values run from 0x00 to 0x07.
    /// </summary>
    public enum Technology
    {
        PIR = 0x00,

        PIRonHFPIRoff = 0x01,

        HF = 0x02,

        HForPIR = 0x03,

        HFandPIR = 0x04,

        Fluorescent = 0x05,

        HighPressure = 0x06,

        LowPressure = 0x07,
    }
}
