using Talralor.BleLibrary.Extention;

using System;
using System.Threading.Tasks;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    /// <summary>
    /// The interface of a BLE gateway.
    /// </summary>
    public interface IGateway : IEnhancedPeripheral, IManagedPeripheral
    {
        /// <summary>
        /// True if the GAP device name characteristic or/and device information service is available.
        /// </summary>
        bool DeviceInformationServiceAvailable { get; }
        /// <summary>
        /// Format ASCII.
        /// </summary>
        string ModelNumber { get; }
        /// <summary>
        /// Operational firmware revision, ex. "RCU1-142".
        /// </summary>
        string FirmwareRevision { get; }
        /// <summary>
        /// BLE stack revision, ex. "3.1".
        /// </summary>
        string SoftwareRevision { get; }
        /// <summary>
        /// HW revision, ex. "38A_38B_38X".
        /// </summary>
        string HardwareRevision { get; }
        /// <summary>
        /// Serial number PNNNNNNN.
        /// </summary>
        string SerialNumber { get; }
        /// <summary>
        /// Format ASCII.
        /// </summary>
        string ManufacturerName { get; }


        #region Updating gateway (DFU)

        /// <summary>
        /// The DFU controller used for updating the firmware on the gateway.
        /// </summary>
        Talralor.BleLibrary.Service.DFU.Basic.DfuController UpdateController { get; }


        #endregion

        /// <summary>
        /// Writes the control point of the gateway.
        /// </summary>
        /// <param name="category">0x01=UsageCategory, 0x04=Status.</param>
        /// <param name="command">0x41=direct, 0x80=blink during the key press.</param>
        Task WriteControlPoint(byte category, byte command);

        /// <summary>
        ///  Write RC3 TX to the gateway.
        /// </summary>
        ///  <param name="data">9 bit sent MSB first - 5 bit ID (sender) and 4 bit command.</param>
        ///  <param name="repetition">Times RC3 (non-blocking), only used on gateway version 3.00.0008 or later.</param>    
        Task WriteRc3Tx(ushort data, byte repetition = 10);



        /// <summary>
        /// Writes the RC3 configuration of the gateway.
        /// </summary>
        Task WriteRc3Configuration(int pause, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endTime);

        #region Gateway DALI 

        /// <summary>
        /// Write a DALI Cmd Value. Byte 1 defines the type of the telegrams.
        /// </summary>
        /// <param name="type">Defines the type of the telegrams.</param>
        /// <param name="customer">Customer code. If customer = 0x00, then CustomerID is never included in the telegram.</param>
        /// <param name="commandList">Data bytes 1..X. Each 0x00-0xFF within list equals a DALI telegram. </param>
        Task WriteDaliTx(byte type, byte customer, byte[] commandList);
        /// <summary>
        ///  Write the DALI configuration.
        /// </summary>
        /// <param name="pause">Pause (time between Telegrams) milliseconds 0x0014 = 20.</param>
        /// <param name="startOnTime">Starting On time microsecond (~210) 0x00D4 = 212.</param>
        /// <param name="startOffTime">Starting Off time microsecond (~220) 0x00DC = 220.</param>
        /// <param name="logic0OnTime">Logical Zero ON time microsecond (~100) 0x0068 = 104.</param>
        /// <param name="logic0OffTime">Logical Zero OFF time microsecond (~120) 0x0074 = 116.</param>
        /// <param name="logic1OnTime">Logical One ON time microsecond (~104) 0x0068 = 104.</param>
        /// <param name="logic1OffTime">Logical One OFF time microsecond (~108) 0x006C = 108.</param>
        /// <param name="endOnTime">End Bit On time microsecond (~2100) 0x0834 = 2100.</param>
        /// <param name="endOffTime">End Bit Off time microsecond (~104 ) 0x0068 = 104.</param>
        /// <param name="endDelay">Delay after telegram in Slave mode ms (~64) 0x40.</param>
        Task WriteDaliConfiguration(int pause, byte startOnTime, byte startOffTime, byte logic0OnTime, byte logic0OffTime, byte logic1OnTime, byte logic1OffTime, byte endOnTime, byte endOffTime, byte endDelay);

        
        #endregion

        #region Fab test

        /// <summary>
        /// Gets a value indicating whether the ambient light measurement functionality is supported. This is determined by checking if the service is availabale and the initial get succeeded.
        /// </summary>
        bool IsAmbientLightMeasurementSupported
        {
            // This is read-only. Support is decided by the service being present and the initial
            // read succeeding.
            get;
        }

        /// <summary>
        /// Enables ambient light measurements. The AmbientLightMeasurement event notifies about new measurements.
        /// </summary>
        Task EnableAmbientLightMeasurement();

        /// <summary>
        /// Disables ambient light measurements.
        /// </summary>
        Task DisableAmbientLightMeasurement();

        /// <summary>
        /// Gets the current user calibration factor.
        /// </summary>
        Task<ushort> GetAmbientLightUserCalibration();

        /// <summary>
        /// Sets the user calibration factor.
        /// </summary>
        Task SetAmbientLightUserCalibration(ushort factor);

        /// <summary>
        /// Gets the current factory calibration factor.
        /// </summary>
        Task<ushort> GetAmbientLightFabCalibration();

        /// <summary>
        /// Sets the factory calibration factor.
        /// </summary>
        Task SetAmbientLightFabCalibration(ushort factor);

      

        /// <summary>
        /// Notifies about new ambient light measurements provided that the enable service has been invoked.
        /// </summary>
        event EventHandler<AmbientLightMeasurementEventArgs> AmbientLightMeasurement;

        #endregion

        #region Sequence recording

        /// <summary>
        /// Recording is started and stopped through these two calls. Nothing here enforces their
        /// order.
        /// </summary>
        Task StartSequenceRecording();
        Task StopSequenceRecording();

        #endregion

        #region Battery service

        /// <summary>
        /// Returns the battery level as a single byte.
        /// </summary>
        Task<byte> GetBatteryLevel();

        /// <summary>
        /// Raised when the gateway reports a new battery level.
        /// </summary>
        event EventHandler<BatteryLevelUpdateEventArgs> BatteryLevelUpdate;

        #endregion

        #region Gateway controls

        /// <summary>
        /// Get the power level of the gateway transmission. dBm for frequencies 2.4GHz (Unit::decibel 10^-1).
        /// </summary>
        Task<int> GetPowerLevel();
        /// <summary>
        /// Set the power level of the gateway transmission (Gateway RF version 3.00.0005 or later). dBm for frequencies 2.4GHz (Unit::decibel 10^-1).
        /// </summary>
        Task SetPowerLevel(int level);


        /// <summary>
        /// Get the device name.
        /// </summary>
        Task<string> GetDeviceName();
        /// <summary>
        /// Set the device name.
        /// </summary>
        Task SetDeviceName(string name);

        /// <summary>
        /// Readout the software (RF) revision from gateway. Ex. 3.00.0005.
        /// </summary>
        Task<string> GetSoftwareRevision();
        /// <summary>
        /// Readout the firmware revision from gateway. Ex. 01.00.0005.
        /// </summary>
        Task<string> GetFirmwareRevision();

        #endregion
    }
}
