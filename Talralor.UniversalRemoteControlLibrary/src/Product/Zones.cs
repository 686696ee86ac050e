/*
 * Zones2 maps to 0 and Zones3 to 1; NoChange is 2.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Zones
    {
        Zones2 = 0,

        Zones3 = 1,

        NoChange = 2
    }

}
