/*
 * Light level choices numbered implicitly from Min = 0 in declaration order, not lux order.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum LightLevel
    {
                
        Min = 0,

        Lux20,

        Lux25,

        Lux50,

        Lux75,

        Lux100,

        Lux150,

        Lux200,

        Lux250,

        Lux300,

        Lux400,

        Lux500,

        Lux700,

        Lux800,

        Lux900,

        Lux2000,

        LuxEndless,

        /// <summary>
        /// Declared after LuxEndless, so Lux600 is 17, not between Lux500 (11) and Lux700 (12);
        /// reordering members shifts values.
        /// </summary>
        Lux600,

        Lux1000,

        Learn,

        Unused,

        Lux1,

        Lux5,

        NetDay,

        Default,

        LowExclusion
    }

}
