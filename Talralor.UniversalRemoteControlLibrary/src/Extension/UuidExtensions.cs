using Talralor.BleLibrary;

namespace Talralor.UniversalRemoteControlLibrary.Extension
{
    public static class UuidExtensions
    {
        /// <summary>
        /// The canonical form in lower case, as stored for the last gateway.
        /// </summary>
        public static string ToStringLower(this Uuid uuid)
        {
            return uuid.ToString().ToLowerInvariant();
        }
    }
}
