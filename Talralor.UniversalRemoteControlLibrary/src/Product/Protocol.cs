/*
 * Protocol choices with explicit values 0 to 4, IQ first.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum Protocol
    {
        IQ = 0,
        AX2 = 1,
        LX = 2,
        DaliBroadcast = 3,
        Calbetra = 4
    }

}
