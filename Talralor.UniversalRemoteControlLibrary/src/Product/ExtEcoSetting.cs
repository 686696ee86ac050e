/*
 * Two-state switch where Disable is zero, so a default-initialized value is Disable.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public enum ExtEcoSetting
    {
        Disable = 0,
        
        Enable = 1
    }
}
