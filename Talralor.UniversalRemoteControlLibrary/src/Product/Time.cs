/*
 * Implicitly numbered from Impulse = 0 in declaration order, not duration order: T5min is 11 while
 * T10min is 7.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Time
    {
        Impulse = 0,

        T10s,

        T30s,

        T1min,

        T2min,

        T4min,

        T6min,

        T10min,

        T20min,

        Impulse20s,

        Impulse60s,

        T5min,

        T15min,

        T30min,

        T45min,

        T60min,

        /// <summary>
        /// TOff and TOn are 16 and 17.
        /// </summary>
        TOff,

        TOn,

        Unused,

        ThreeMin,

        Fluorescent,

        CutOffNightDownload
    }
}
