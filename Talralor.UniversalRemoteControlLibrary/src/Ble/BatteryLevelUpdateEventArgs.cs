using System;

namespace Talralor.UniversalRemoteControlLibrary.Ble
{
    public class BatteryLevelUpdateEventArgs : EventArgs
    {
        public byte Level { get;}
        public BatteryLevelUpdateEventArgs(byte level)
        {
            Level = level;
        }
    }
}
