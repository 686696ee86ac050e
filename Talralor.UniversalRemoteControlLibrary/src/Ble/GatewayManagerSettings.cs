using Talralor.BleLibrary;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// Class holds the global setting for the gateway manager which gets read from the device.
    /// </summary>
    public class GatewayManagerSettings
    {
        /// <summary>
        /// The uuid of the last selected gateway, null if none was selected.
        /// </summary>
        public Uuid Selected  { get; set; }

        /// <summary>
        /// Fixed UUID of virtual gateway - always have/should be the same in all RLOs and  gateways!
        /// </summary>
        public byte[] VIRTUAL_GW_UUID = {0x00, 0xFF, 0xFF, 0x00, 0x00, 0xFF, 0xFF, 0x00, 
                                         0xFF, 0x00,0x00, 0xFF, 0x00, 0xFF, 0xFF, 0x00 };     
    }

}
