/*
 * Two commands where On is zero and Off is one.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum PetCommand
    {
        On = 0,

        Off = 1
    }
}
