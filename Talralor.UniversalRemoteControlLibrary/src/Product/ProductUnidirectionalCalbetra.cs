using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ProductUnidirectionalCalbetra : ProductBase, IProduct
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected const int IRTransmitDelay = 200;   // Value [ms]

        private const byte DaliTxTypeBroadcast = 0x00;

        private const byte CustomerCode = 0x82;

        private readonly Dictionary<LightLevel, byte> LightLevelValues;
        private readonly Dictionary<Time, byte> TimeValues;
        private readonly Dictionary<Command, byte[]> CommandValues;

        private SupportedList<LightLevel> lightLevelEnumSupportedList;
        protected SupportedList<LightLevel> LightLevelEnumSupportedList
        {
            get { return lightLevelEnumSupportedList; }
            set { lightLevelEnumSupportedList = value; }
        }
        public int LightLevelChannels { get; private set; }

        private SupportedList<Sensitivity> sensitivityEnumSupportedList;
        protected SupportedList<Sensitivity> SensitivityEnumSupportedList
        {
            get { return sensitivityEnumSupportedList; }
            set { sensitivityEnumSupportedList = value; }
        }

        private SupportedList<Time> timeEnumSupportedList;
        protected SupportedList<Time> TimeEnumSupportedList
        {
            get { return timeEnumSupportedList; }
            set { timeEnumSupportedList = value; }
        }
        public int TimeChannels { get; private set; }

        private SupportedList<Time> hvacEnumSupportedList;
        private SupportedList<Time> cutoffEnumSupportedList;
        private SupportedList<Time> standbyEnumSupportedList;
        private SupportedList<Percentage> standbyPercentEnumSupportedList;
        private SupportedList<Percentage> nightPresenceEnumList;
        private SupportedList<Percentage> nightAbsenceEnumList;
        public void SupportedHvacTime(out SupportedList<Time> supported)
        {
            supported = hvacEnumSupportedList;
        }
        public void SupportedCutOff(out SupportedList<Time> supported)
        {
            supported = cutoffEnumSupportedList;
        }
        public void SupportedStandbyTime(out SupportedList<Time> supported)
        {
            supported = standbyEnumSupportedList;
        }
        public void SupportedStandbyPercent(out SupportedList<Percentage> supported)
        {
            supported = standbyPercentEnumSupportedList;
        }
        public void SupportedNightPresence(out SupportedList<Percentage> supported)
        {
            supported = nightPresenceEnumList;
        }
        public void SupportedNightAbsence(out SupportedList<Percentage> supported)
        {
            supported = nightAbsenceEnumList;
        }
        public bool IsHvacTimeSupported => (hvacEnumSupportedList.List.Any());
        public bool IsCutOffSupported => (cutoffEnumSupportedList.List.Any());
        public bool IsStandbyTimeSupported => (standbyEnumSupportedList.List.Any());
        public bool IsStandbyPercentSupported => (standbyPercentEnumSupportedList.List.Any());
        public bool IsDaliBroadcastSupported => false;
        public bool IsDaliBasicSupported => false;
        public bool IsDaliComfortSupported => false;
        public bool IsNightPresenceSupported => false;
        public bool IsNightAbsenceSupported => false;

        public ProductUnidirectionalCalbetra(ProductId productId, IGateway gateway, Protocol protocol,
            Command[] commandSupported, LightLevel[] lightLevelSupported, Sensitivity[] sensitivitySupported, Time[] timeSupported)
            : base(productId, gateway)
        {
            LightLevelValues = new Dictionary<LightLevel, byte>
            {
                {LightLevel.Learn, 9},
                {LightLevel.Lux20, 4},
                {LightLevel.Lux50, 5},
                {LightLevel.Lux100, 6},
                {LightLevel.Lux200, 7},
                {LightLevel.Lux300, 8},
                {LightLevel.Lux400, 11},
                {LightLevel.Lux500, 12},
                {LightLevel.Lux700, 13},
                {LightLevel.Lux1000, 14},
                {LightLevel.LuxEndless, 15}                
            };

            TimeValues = new Dictionary<Time, byte>
            {
                { Time.Impulse, 20 },
                { Time.T2min, 21 },
                { Time.T5min, 22 },
                { Time.T10min, 23 },
                { Time.T15min, 24 },
                { Time.T30min, 25 },
                { Time.T60min, 26 }
            };

            CommandValues = new Dictionary<Command, byte[]>
            {
                { Command.LightOnOffChannel1, new byte[]{ 0x01 } },
                { Command.LightOnOffChannel2, new byte[]{ 0x02 } },
                { Command.IndicationOnOff, new byte[]{ 0x03 } },
                { Command.Channel1, new byte[]{ 0x10 } },
                { Command.Channel2, new byte[]{ 0x11 } },
                { Command.StatusChannel1, new byte[]{ 0x12 } },
                { Command.StatusChannel2, new byte[]{ 0x13 } },
                { Command.TestOn, new byte[]{ 0x1C } },
                { Command.TestOff, new byte[]{ 0x1C, 0x00 } },
                { Command.PushShort, new byte[]{ 0x1D } },
                { Command.PushLong, new byte[]{ 0x1E } },
                { Command.FactoryReset, new byte[]{ 0x1F } },
                { Command.Unlock, new byte[]{ 0x00, 0x00, 0x00 } },
                { Command.Lock, new byte[]{ 0x00 } }
            };

            Protocol = protocol;
            CommandSupportedList = new SupportedList<Command>(commandSupported);
            LightLevelEnumSupportedList = new SupportedList<LightLevel>(lightLevelSupported);
            TimeEnumSupportedList = new SupportedList<Time>(timeSupported);
            SensitivityEnumSupportedList = new SupportedList<Sensitivity>(sensitivitySupported);
            hvacEnumSupportedList = new SupportedList<Time>(new Time[0]);
            standbyEnumSupportedList = new SupportedList<Time>(new Time[0]);
            standbyPercentEnumSupportedList = new SupportedList<Percentage>(new Percentage[0]);
            nightPresenceEnumList = new SupportedList<Percentage>(new Percentage[0]);
            nightAbsenceEnumList = new SupportedList<Percentage>(new Percentage[0]);
            cutoffEnumSupportedList = new SupportedList<Time>(new Time[0]);
            if (productId.Type == ProductType.SG360PresenceMasterDuo24m)
            {
                LightLevelChannels = 2;
                TimeChannels = 2;
            }
            else
            {
                LightLevelChannels = 1;
                TimeChannels = 1;
            }
        }

        public bool IsLightLevelSupported => (LightLevelEnumSupportedList.List.Any());
        public void SupportedLightLevel(out SupportedList<LightLevel> supported)
        {
            supported = LightLevelEnumSupportedList;
        }
        public bool IsSensitivitySupported => (SensitivityEnumSupportedList.List.Any());
        public void SupportedSensitivity(out SupportedList<Sensitivity> supported)
        {
            supported = SensitivityEnumSupportedList;
        }
        public bool IsTimeSupported => (TimeEnumSupportedList.List.Any());
        public void SupportedTime(out SupportedList<Time> supported)
        {
            supported = TimeEnumSupportedList;
        }

        public async Task SendConfiguration(SettingsBase settings)
        {
            var config = (StandardSettings)settings;
            await Gateway.StartSequenceRecording();
            if (CommandSupportedList.IsSupported(Command.Unlock))
            {
                await SendCommand(Command.Unlock, 0, false);
                await Task.Delay(3000);
            }
            if (CommandSupportedList.IsSupported(Command.Channel1))
            {
                await SendCommand(Command.Channel1, 0, false);
            }

            byte[] data;
            if (config.LuxChannel1.HasValue)
            {
                Log.Info($"\nLux  Ch1{config.LuxChannel1.Value.ToString()}");
                data = new[] { LightLevelValues[(LightLevel) config.LuxChannel1] };
                await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
                await Task.Delay(IRTransmitDelay * data.Length);
            }
            Log.Info($"\nTime Ch1{config.TimeChannel1.ToString()}");
            data = new[] { TimeValues[config.TimeChannel1] };
            await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
            await Task.Delay(IRTransmitDelay * data.Length);

            if (CommandSupportedList.IsSupported(Command.Channel2))
            {
                await SendCommand(Command.Channel2, 0, false);
            }

            if (config.TimeChannel2.HasValue)
            {
                Log.Info($"\nTime Ch2{config.TimeChannel2.Value.ToString()}");
                data = new[] { TimeValues[config.TimeChannel2.Value] };
                await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
                await Task.Delay(IRTransmitDelay * data.Length);
            }
            if (config.LuxChannel2.HasValue)
            {
                Log.Info($"\nLux  Ch2{config.LuxChannel2.Value.ToString()}");
                data = new[] { LightLevelValues[config.LuxChannel2.Value] };
                await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
                await Task.Delay(IRTransmitDelay * data.Length);
            }
            if (config.Modus.HasValue && CommandSupportedList.IsSupported(Command.ModeAuto))
            {
                switch (config.Modus.Value)
                {
                    case Mode.Auto:
                        await SendCommand(Command.ModeAuto, 0, true);
                        break;
                    case Mode.SemiAuto:
                        await SendCommand(Command.ModeSemiAuto, 0, true);
                        break;
                }
            }

            if (CommandSupportedList.IsSupported(Command.Lock))
            {
                await SendCommand(Command.Lock, 0, false);
            }
            await Gateway.StopSequenceRecording();
        }

        public async Task SendCommand(Command command, int zone = 0, bool suppressUnlock = false)
        {
            await SetProtocol(Protocol, IRTransmitDelay);

            byte[] data;
            if (!suppressUnlock)
            {
                if ((command == Command.TestOn || command == Command.FactoryReset))
                {
                    data = CommandValues[Command.Unlock];
                    Log.Info($"\nCommand: Unlock");
                    await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
                    await Task.Delay(3000);
                }
            }
            data = CommandValues[command];
            Log.Info($"\nCommand: {command.ToString()}");
            await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
            await Task.Delay(IRTransmitDelay * data.Length);
        }

        /// <summary>
        /// No command takes data on this product, so every call fails.
        /// </summary>
        public async Task SendCommand(Command command, int zone, ushort data)
        {
            throw new Exception("Method call not supported for this product");
        }
    }
}
