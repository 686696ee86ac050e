/*
 * Holds only None = 0, the default value of the type.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum ProductVariant
    {
        None = 0
    }
}
