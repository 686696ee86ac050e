using System;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    public class AmbientLightMeasurementEventArgs : EventArgs
    {
        public ushort Level { get;  }
        public AmbientLightMeasurementEventArgs(ushort level)
        {
            Level = level;
        }
    }
}
