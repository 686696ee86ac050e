/*
 * Five-percent steps numbered implicitly, so each value is the percent divided by five: Percent50
 * is 10, Percent100 is 20.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Percentage
    {
               
        Percent0 = 0,

        Percent5,

        Percent10,

        Percent15,

        Percent20,

        Percent25,

        Percent30,

        Percent35,

        Percent40,

        Percent45,

        Percent50,

        Percent55,

        Percent60,

        Percent65,

        Percent70,

        Percent75,

        Percent80,

        Percent85,

        Percent90,

        Percent95,

        Percent100,

        /// <summary>
        /// NoChange follows as 21 and Nld as 22.
        /// </summary>
        NoChange,

        Nld
    }
}
