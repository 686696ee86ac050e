/*
 * Drives a one-way infrared product through the gateway by packing each command or setting into a
 * 16-bit word, sending it with WriteRc3Tx and then pausing. SendCommand writes the protocol timing
 * and, for some commands, an unlock. It then sends the command code in the top four bits.
 * SendConfiguration sends a whole sequence: an unlock if supported, one word combining light
 * level, sensitivity and time, then each optional step from the settings with pauses between them.
 * The arrays given to the constructor decide what the Is…Supported properties report, and the
 * extra time and percentage lists are created empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Talralor.DotNETLibrary.Log;
using System.Threading.Tasks;
using Talralor.UniversalRemoteControlLibrary.Ble;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ProductUnidirectionalStandard : ProductBase, IProduct
    {
        private static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Milliseconds waited after each infrared transmission; SendCommand also passes it to
        /// SetProtocol as the gateway's transmit delay.
        /// </summary>
        private const int IRTransmitDelay = 2000;

        /// <summary>
        /// Four-bit code for each light level, placed in bits 8–11 of the channel word. Unused and
        /// Learn share code 1 with Min, and Learn is followed later by a separate LuxLearning
        /// command.
        /// </summary>
        private readonly Dictionary<LightLevel, byte> LightLevelValues = new Dictionary<LightLevel, byte>
        {
            {LightLevel.Min, 1},
            {LightLevel.Lux25, 5},
            {LightLevel.Lux50, 2},
            {LightLevel.Lux75, 6},
            {LightLevel.Lux100, 7},
            {LightLevel.Lux150, 3},
            {LightLevel.Lux200, 8},
            {LightLevel.Lux250, 9},
            {LightLevel.Lux300, 10},
            {LightLevel.Lux400, 11},
            {LightLevel.Lux500, 12},
            {LightLevel.Lux800, 13},
            {LightLevel.Lux2000, 4},
            {LightLevel.Unused, 1},
            {LightLevel.Learn, 1}
        };
        /// <summary>
        /// Sensitivity codes, placed in bits 4–7 of the channel word.
        /// </summary>
        private readonly Dictionary<Sensitivity, byte> SensitivityValues = new Dictionary<Sensitivity, byte>
        {
            {Sensitivity.Min, 1},
            { Sensitivity.Distance6m, 2},
            { Sensitivity.Distance8m, 3},
            { Sensitivity.Max, 4}
        };
        /// <summary>
        /// Time codes for the low four bits of the channel word. All three impulse times send 1,
        /// and SendConfiguration then adds Pause20s for Impulse20s or Pause60s for Impulse60s.
        /// </summary>
        private readonly Dictionary<Time, byte> TimeValues = new Dictionary<Time, byte>
        {
            {Time.Impulse20s, 1},
            {Time.Impulse60s, 1},
            {Time.Impulse, 1},
            {Time.T10s, 2},
            {Time.T30s, 3},
            {Time.T1min, 4},
            {Time.T2min, 5},
            {Time.T4min, 9},
            {Time.T6min, 6},
            {Time.T10min, 7},
            {Time.T20min, 8},
        };
        /// <summary>
        /// Command codes that SendCommand shifts into the top four bits. Some codes are shared, for
        /// example TechReset, OnOffExchange and ModeCorridor are all 13, so the product receives
        /// the same word for each. A command missing from this table makes SendCommand throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Command, byte> CommandValues = new Dictionary<Command, byte>
        {
            {Command.On, 1},
            {Command.Off, 2},
            {Command.Auto, 3},
            {Command.Pause20s, 4},
            {Command.Test, 5},
            {Command.VacationalMode, 7},
            {Command.Pause60s, 8},
            {Command.Lock, 9},
            {Command.Unlock, 10},
            {Command.LuxLearning, 11},
            {Command.TechNext, 12},
            {Command.TechReset, 13},
            {Command.ModeAuto, 14},
            {Command.ModeSemiAuto, 15},

            {Command.OnOffExchange, 13},
            {Command.PET_On, 14},
            {Command.PET_Off, 15},
            {Command.IndicationOn, 6},          // indication detection On
            {Command.IndicationOff, 12},        // indication detection Off
            {Command.ModeCorridor, 13 }
        };

        //ILightLevelChannel
        protected SupportedList<LightLevel> LightLevelEnumSupportedList { get; set; }
        /// <summary>
        /// Only one light-level channel is driven; SendConfiguration reads LuxChannel1 alone.
        /// </summary>
        public int LightLevelChannels { get { return 1; } }

        //ISensitivityChannel
        protected SupportedList<Sensitivity> SensitivityEnumSupportedList { get; set; }

        //ITimeChannel
        protected SupportedList<Time> TimeEnumSupportedList { get; set; }
        public int TimeChannels { get { return 1; } }

        // IHvacTime
        private SupportedList<Time> hvacEnumSupportedList;

        public void SupportedHvacTime(out SupportedList<Time> supported)
        {
            supported = hvacEnumSupportedList;
        }

        // ICutOffTime
        private SupportedList<Time> cutoffEnumSupportedList;
        public void SupportedCutOff(out SupportedList<Time> supported)
        {
            supported = cutoffEnumSupportedList;
        }

        // IStandbyTime
        private SupportedList<Time> standbyEnumSupportedList;

        public void SupportedStandbyTime(out SupportedList<Time> supported)
        {
            supported = standbyEnumSupportedList;
        }

        // IStandbyPercent
        private SupportedList<Percentage> standbyPercentEnumSupportedList;

        public void SupportedStandbyPercent(out SupportedList<Percentage> supported)
        {
            supported = standbyPercentEnumSupportedList;
        }

        // INightPresence
        private SupportedList<Percentage> nightPresenceEnumList;
        public void SupportedNightPresence(out SupportedList<Percentage> supported)
        {
            supported = nightPresenceEnumList;
        }

        // INightAbsence
        private SupportedList<Percentage> nightAbsenceEnumList;
        public void SupportedNightAbsence(out SupportedList<Percentage> supported)
        {
            supported = nightAbsenceEnumList;
        }

        // IHvacTime
        public bool IsHvacTimeSupported
        {
            get
            {
                return hvacEnumSupportedList.List.Any();
            }
        }

        // ICutOffTime
        public bool IsCutOffSupported
        {
            get
            {
                return cutoffEnumSupportedList.List.Any();
            }
        }

        // IStandbyTime
        public bool IsStandbyTimeSupported
        {
            get
            {
                return standbyEnumSupportedList.List.Any();
            }
        }

        // IStandbyPercent
        public bool IsStandbyPercentSupported
        {
            get
            {
                return standbyPercentEnumSupportedList.List.Any();
            }
        }

        /// <summary>
        /// DALI and night support are fixed to false for this product.
        /// </summary>
        public bool IsDaliBroadcastSupported
        {
            get
            {
                return false;
            }
        }

        public bool IsDaliBasicSupported
        {
            get
            {
                return false;
            }
        }

        public bool IsDaliComfortSupported
        {
            get
            {
                return false;
            }
        }

        public bool IsNightPresenceSupported
        {
            get
            {
                return false;
            }
        }

        public bool IsNightAbsenceSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the protocol and wraps each supported array in a SupportedList. These arrays
        /// alone decide which commands, light levels, sensitivities and times are reported as
        /// supported.
        /// </summary>
        public ProductUnidirectionalStandard(ProductId productId, IGateway gateway, Protocol protocol, Command[] commandSupported, LightLevel[] lightLevelSupported, Sensitivity[] sensitivitySupported,
            Time[] timeSupported)
            : base(productId, gateway)
        {
            Protocol = protocol;
            CommandSupportedList = new SupportedList<Command>(commandSupported);
            LightLevelEnumSupportedList = new SupportedList<LightLevel>(lightLevelSupported);
            SensitivityEnumSupportedList = new SupportedList<Sensitivity>(sensitivitySupported);
            TimeEnumSupportedList = new SupportedList<Time>(timeSupported);

            // optional
            hvacEnumSupportedList = new SupportedList<Time>(new Time[] { });
            standbyEnumSupportedList = new SupportedList<Time>(new Time[] { });
            standbyPercentEnumSupportedList = new SupportedList<Percentage>(new Percentage[] { });
            cutoffEnumSupportedList = new SupportedList<Time>(new Time[] { });
            nightPresenceEnumList = new SupportedList<Percentage>(new Percentage[] { });
            nightAbsenceEnumList = new SupportedList<Percentage>(new Percentage[] { });
        }

        public bool IsLightLevelSupported
        {
            get
            {
                return LightLevelEnumSupportedList.List.Any();
            }
        }

        public void SupportedLightLevel(out SupportedList<LightLevel> supported)
        {
            supported = LightLevelEnumSupportedList;
        }
        
        public bool IsSensitivitySupported
        {
            get
            {
                return SensitivityEnumSupportedList.List.Any();
            }
        }

        public void SupportedSensitivity(out SupportedList<Sensitivity> supported)
        {
            supported = SensitivityEnumSupportedList;
        }

        public bool IsTimeSupported
        {
            get
            {
                return TimeEnumSupportedList.List.Any();
            }
        }

        public void SupportedTime(out SupportedList<Time> supported)
        {
            supported = TimeEnumSupportedList;
        }

        public async Task SendConfiguration(SettingsBase settings)
        {
            // Throws InvalidCastException if settings is not a StandardSettings.
            var config = (StandardSettings)settings;

            // Every send in this method falls between this call and StopSequenceRecording at the
            // end.
            await Gateway.StartSequenceRecording();

            if (CommandSupportedList.IsSupported(Command.Unlock))
            {
                // With suppressUnlock false, SendCommand still sends a single Unlock, because
                // Unlock is not one of the commands it prefixes with an unlock.
                await SendCommand(Command.Unlock, suppressUnlock: false);

                await Task.Delay(200);
            }

            // Channel 1
            if (config.LuxChannel1 != null && config.Sens != null)
            {
                // Channel 1 is skipped unless light level and sensitivity are both set, so the
                // time is never sent on its own.
                Log.Info(string.Format("\nLux  {0}\nSens  {1}\nTime {2}", config.LuxChannel1.Value.ToString(), config.Sens.Value.ToString(), config.TimeChannel1.ToString()));
                // Packs light level into bits 8–11, sensitivity into bits 4–7 and time into bits
                // 0–3. No table code exceeds 13, so the fields never overlap. Example: Lux50 (2),
                // Distance6m (2) and T30s (3) give 2<<8 | 2<<4 | 3 = 0x0223 = 547. A time missing
                // from TimeValues throws KeyNotFoundException.
                ushort data = (ushort)(LightLevelValues[(LightLevel)config.LuxChannel1] << 8 | SensitivityValues[(Sensitivity)config.Sens] << 4 | TimeValues[config.TimeChannel1]);

                // No SetProtocol precedes this write, so it goes out with the timing the gateway
                // last received, such as from the Unlock send above.
                await Gateway.WriteRc3Tx(data, 10);

                await Task.Delay(IRTransmitDelay);
            }

            if (config.Modus != null)
            {
                // Each optional step waits one second after the previous send.
                await Task.Delay(1000);

                // Only LX gets a fresh unlock before this step; other protocols get none here.
                if (CommandSupportedList.IsSupported(Command.Unlock) && Protocol == Protocol.LX)
                {
                    await SendCommand(Command.Unlock, suppressUnlock: false);

                    await Task.Delay(200);
                }

                // A mode other than Auto, SemiAuto or Corridor sends nothing.
                switch (config.Modus.Value)
                {
                    case Mode.Auto:
                        // suppressUnlock true stops SendCommand from adding an unlock of its own,
                        // and SendCommand does not use the zone argument.
                        await SendCommand(Command.ModeAuto, 0, true);
                        break;
                    case Mode.SemiAuto:
                        await SendCommand(Command.ModeSemiAuto, 0, true);
                        break;
                    case Mode.Corridor:
                        await SendCommand(Command.ModeCorridor, 0, true);
                        break;
                }
            }

            if (config.DetectionLedCmd != null)
            {
                await Task.Delay(1000);

                // The stored command is sent as is, so it must be a key in CommandValues, such as
                // IndicationOn or IndicationOff.
                await SendCommand(config.DetectionLedCmd.Value, 0, true);
            }

            if (config.PetCmd != null)
            {
                await Task.Delay(1000);

                switch (config.PetCmd.Value)
                {
                    case PetCommand.On:
                        await SendCommand(Command.PET_On, 0, true);
                        break;
                    case PetCommand.Off:
                        await SendCommand(Command.PET_Off, 0, true);
                        break;
                }
            }

            if (config.Tech != null)
            {
                await Task.Delay(1000);

                // TechReset, then one TechNext per unit of the Tech enum value. For a value of 2,
                // that is a reset and two TechNext sends, each followed by its 2-second wait.
                await SendCommand(Command.TechReset, suppressUnlock: false);

                for (int i = 0; i < (int)config.Tech; ++i)
                {
                    await SendCommand(Command.TechNext, 0, true);
                }
            }

            // The impulse length was sent as code 1 in the channel word, so this step adds
            // Pause20s, as the next adds Pause60s.
            if (config.TimeChannel1 == Time.Impulse20s)
            {
                await Task.Delay(1000);

                if (CommandSupportedList.IsSupported(Command.Unlock) && Protocol == Protocol.LX)
                {
                    await SendCommand(Command.Unlock, suppressUnlock: false);

                    await Task.Delay(200);
                }

                await SendCommand(Command.Pause20s, 0, true);
            }

            if (config.TimeChannel1 == Time.Impulse60s)
            {
                await Task.Delay(1000);

                if (CommandSupportedList.IsSupported(Command.Unlock) && Protocol == Protocol.LX)
                {
                    await SendCommand(Command.Unlock, suppressUnlock: false);

                    await Task.Delay(200);
                }

                await SendCommand(Command.Pause60s, 0, true);
            }

            // Learn was sent as code 1 in the channel word, and LuxLearning follows here as its
            // own command, after an unlock on LX.
            if (config.LuxChannel1 != null && config.LuxChannel1 == LightLevel.Learn)
            {
                await Task.Delay(1000);

                if (CommandSupportedList.IsSupported(Command.Unlock) && Protocol == Protocol.LX)
                {
                    await SendCommand(Command.Unlock, suppressUnlock: false);

                    await Task.Delay(200);
                }

                await SendCommand(Command.LuxLearning, 0, true);
            }

            // Reached only when every send above completes; an exception skips it.
            await Gateway.StopSequenceRecording();
        }

        /// <summary>
        /// Writes the protocol timing, then an unlock for Test, LightOnOffAll or VacationalMode
        /// unless suppressed, then the command in the top four bits. Example: Off (2) becomes
        /// 2&lt;&lt;12 = 0x2000 = 8192. Each transmission is followed by a 2-second wait.
        /// </summary>
        public async Task SendCommand(Command command, int zone = 0, bool suppressUnlock = false)
        {
            await SetProtocol(Protocol, IRTransmitDelay);

            if (!suppressUnlock)
            {
                if (command == Command.Test || command == Command.LightOnOffAll || command == Command.VacationalMode)
                {
                    Log.Info("\nCommand: Unlock");

                    // Unlock code 10 in the top four bits gives 0xA000.
                    await Gateway.WriteRc3Tx((ushort)(CommandValues[Command.Unlock] << 12), 10);

                    await Task.Delay(IRTransmitDelay);
                }
            }

            Log.Info(string.Format("\nCommand: {0}", command.ToString()));
            await Gateway.WriteRc3Tx((ushort)(CommandValues[command] << 12), 10);

            await Task.Delay(IRTransmitDelay);
        }

        /// <summary>
        /// No command takes data on this product, so every call fails.
        /// </summary>
        public async Task SendCommand(Command command, int zone, ushort data)
        {
            throw new System.Exception("Method call not supported for this product");
        }
    }
}
