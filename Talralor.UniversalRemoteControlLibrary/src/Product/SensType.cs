/*
 * Sensing choices Single and Sectors, plus NoChange as 2.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum SensType
    {
        Single = 0,

        Sectors = 1,

        NoChange = 2
    }

}
