/*
 * Implicitly numbered from Min = 0: Max is 3, Off is 4, Medium is 10.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Sensitivity
    {
        Min = 0,

        Distance6m,

        Distance8m,

        Max,

        Off,

        Sens1,

        Sens2,

        Sens3,

        Sens4,

        Unused,

        Medium
    }
}
