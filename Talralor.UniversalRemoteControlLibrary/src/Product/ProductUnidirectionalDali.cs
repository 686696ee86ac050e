/*
 * Builds DALI configuration and command frames for a one-way lighting or presence product and
 * hands them to an IGateway as WriteDaliTx calls. The Protocol fixed at construction picks one of
 * two encodings: a short broadcast form or the richer Calbetra form. Each setting or command is
 * turned into bytes through lookup tables, where NotSet (0x7F) marks a field the device should
 * leave alone. Most Calbetra frames have the high bit ORed into every byte before sending.
 * SendConfiguration records one whole transfer between StartSequenceRecording and
 * StopSequenceRecording and uses SendCommand, SendPackage and SendExtendedMessage for its single
 * frames. Every write is followed by a wait, usually scaled to the number of bytes written.
 */
using Talralor.DotNETLibrary;
using Talralor.DotNETLibrary.Log;
using Talralor.UniversalRemoteControlLibrary.Ble;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
   /// <summary>
   /// Product whose abilities are fixed in the constructor: the supported arrays decide what the
   /// Is...Supported properties report, while the dictionaries below decide which bytes are
   /// actually transmitted.
   /// </summary>
   public class ProductUnidirectionalDali : ProductBase, IProduct
   {
      private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
      /// <summary>
      /// Per-byte pacing in milliseconds. After most writes the code waits IRTransmitDelay times
      /// the byte count, so a 13-byte SendPackage frame is followed by 1300 ms and a two-byte
      /// sensor frame by 200 ms.
      /// </summary>
      protected const int IRTransmitDelay = 100;
      /// <summary>
      /// Fixed wait after each extended message pair. It does not grow with the payload length,
      /// unlike IRTransmitDelay.
      /// </summary>
      protected const int ExtendedMessageTransmitDelay = 400;
      /// <summary>
      /// Passed in the customer-code argument of WriteDaliTx for the second frame of an extended
      /// message, in place of CustomerCode.
      /// </summary>
      protected const byte RcMsgCode = 0x83;
      /// <summary>
      /// Shared "leave unchanged" byte, used for Unused and NoChange table entries and for null
      /// settings in SendPackage. Once the high bit is ORed in, it goes out as 0xFF.
      /// </summary>
      private const byte NotSet = 0x7F;
      /// <summary>
      /// Transmission types passed as the first WriteDaliTx argument. Broadcast serves the whole
      /// DaliBroadcast path and the Calbetra StatusCalibration query. Block is used only by
      /// SendPackage. App carries sensitivity frames and ordinary commands. AppFast carries
      /// extended messages and the repeated lux and standby stepping frames.
      /// </summary>
      private const byte DaliTxTypeBroadcast = 0x0;
      private const byte DaliTxTypeCalbetraBlock = 0x1;
      private const byte DaliTxTypeCalbetraApp = 0x2;
      private const byte DaliTxTypeCalbetraAppFast = 0x3;
      /// <summary>
      /// Lux byte for data[0] of the three-byte broadcast configuration frame. SendConfiguration
      /// swaps Unused for Lux100 before the lookup. Learn is sent as 0x7F and then also starts
      /// LuxLearning. Any LightLevel missing here throws KeyNotFoundException.
      /// </summary>
      private readonly Dictionary<LightLevel, byte> BroadcastLightLevelValues = new Dictionary<LightLevel, byte>
      {
         { LightLevel.Min,   0x20 }, // 32
         { LightLevel.Lux25, 0x24 }, // 36
         { LightLevel.Lux50, 0x21 }, // 33
         { LightLevel.Lux75, 0x25 }, // 37
         { LightLevel.Lux100,0x10 }, // 16
         { LightLevel.Lux150,0x22 }, // 34
         { LightLevel.Lux200,0x26 }, // 38
         { LightLevel.Lux250,0x27 }, // 39
         { LightLevel.Lux300,0x11 }, // 17
         { LightLevel.Lux400,0x28 }, // 40
         { LightLevel.Lux500,0x12 }, // 18
         { LightLevel.Lux800,0x13 }, // 19
         { LightLevel.Lux2000,0x23 }, // 35
         { LightLevel.Unused,NotSet },
         { LightLevel.Learn,0x7F } // 127
      };
      /// <summary>
      /// Calbetra lux byte, looked up for both the Lux and LuxMax fields of SendPackage. A level
      /// missing from this table, such as Min or Lux150, throws KeyNotFoundException when used.
      /// </summary>
      private readonly Dictionary<LightLevel, byte> CalbetraLightLevelValues = new Dictionary<LightLevel, byte>
      {
         { LightLevel.Lux100,0x26 }, // 38
         { LightLevel.Lux200,0x27 }, // 39
         { LightLevel.Lux300,0x28 }, // 40
         { LightLevel.Lux400,0x29 }, // 41
         { LightLevel.Lux600,0x2A }, // 42
         { LightLevel.Lux800,0x2B }, // 43
         { LightLevel.Lux1000,0x2C }, // 44
         { LightLevel.Lux2000,0x6C }, // 108
         // R1.1 does NOT support lux500 to lux900 for Time Max,  Those values are only supported for semi automatic
         { LightLevel.Lux500,0x70 }, // 112
         { LightLevel.Lux700,0x71 }, // 113
         { LightLevel.Lux900,0x72 }, // 114
         { LightLevel.Unused,NotSet }
      };
      /// <summary>
      /// Each percentage maps to its own decimal value (Percent5 -&gt; 5, Percent100 -&gt; 100).
      /// The result is the second payload byte of a SetLevel extended message. SendConfiguration
      /// filters out NoChange before the lookup, so the NotSet entry is never sent from there.
      /// </summary>
      private readonly Dictionary<Percentage, byte> CalbetraPercentageValues = new Dictionary<Percentage, byte>
      {
         {Percentage.Percent0, 0x00}, // 0
         {Percentage.Percent5, 0x05}, // 5
         {Percentage.Percent10, 0x0A}, // 10
         {Percentage.Percent15, 0x0F}, // 15
         {Percentage.Percent20, 0x14}, // 20
         {Percentage.Percent25, 0x19}, // 25
         {Percentage.Percent30, 0x1E}, // 30
         {Percentage.Percent35, 0x23}, // 35
         {Percentage.Percent40, 0x28}, // 40
         {Percentage.Percent45, 0x2D}, // 45
         {Percentage.Percent50, 0x32}, // 50
         {Percentage.Percent55, 0x37}, // 55
         {Percentage.Percent60, 0x3C}, // 60
         {Percentage.Percent65, 0x41}, // 65
         {Percentage.Percent70, 0x46}, // 70
         {Percentage.Percent75, 0x4B}, // 75
         {Percentage.Percent80, 0x50}, // 80
         {Percentage.Percent85, 0x55}, // 85
         {Percentage.Percent90, 0x5A}, // 90
         {Percentage.Percent95, 0x5F}, // 95
         {Percentage.Percent100, 0x64}, //100
         {Percentage.NoChange, NotSet}
      };
      /// <summary>
      /// Values are inverted because they are sent with the NoDlc function: NoActive sends 1 and
      /// Active sends 0.
      /// </summary>
      private readonly Dictionary<DaylightControl, byte> DaylightControlValues = new Dictionary<DaylightControl, byte>
      {
         {DaylightControl.NoActive, 0x01},
         {DaylightControl.Active, 0x00}
      };
      /// <summary>
      /// Time byte for data[1] of the broadcast configuration frame. Only four durations are
      /// listed, and SendConfiguration swaps Unused for T15min.
      /// </summary>
      private readonly Dictionary<Time, byte> BroadcastTimeValues = new Dictionary<Time, byte>
      {
         { Time.T1min,    0x14 }, // 20
         { Time.T5min,    0x15 }, // 21
         { Time.T15min,  0x16 }, // 22
         { Time.T30min,    0x17 }, // 23
         { Time.Unused,     NotSet }
      };
      /// <summary>
      /// Standby byte for data[2] of the broadcast configuration frame. SendConfiguration swaps
      /// Unused for T15min.
      /// </summary>
      private readonly Dictionary<Time, byte> BroadcastStandbyValues = new Dictionary<Time, byte>
      {
         { Time.TOff,   0x18 }, // 24
         { Time.T1min,    0x19 }, // 25
         { Time.T5min,    0x1A }, // 26
         { Time.T10min,    0x1B }, // 27
         { Time.T15min,  0x1C }, // 28
         { Time.T30min,    0x1D }, // 29
         { Time.T60min,    0x1E }, // 30
         { Time.TOn,     0x1F }, // 31
         { Time.Unused,     NotSet }
      };
      /// <summary>
      /// One table shared by the Light, HVAC, CutOff and Standby fields of SendPackage, so all four
      /// accept the same set of Time values.
      /// </summary>
      private readonly Dictionary<Time, byte> CalbetraTimeValues = new Dictionary<Time, byte>
      {
         { Time.TOff,   0x4A }, // 74
         { Time.T5min,    0x2D }, // 45
         { Time.T10min,    0x2E }, // 46
         { Time.T15min,  0x2F }, // 47
         { Time.T30min,  0x30 }, // 48
         { Time.T45min,  0x31 }, // 49
         { Time.T60min,  0x32 }, // 50
         { Time.TOn,     0x33 }, // 51
         { Time.Unused,     NotSet }
      };
      /// <summary>
      /// Second byte of a two-byte sensor frame. The values run downwards from Sens1 (0x48) to
      /// Sens4 (0x45). There is no NoChange entry: a null setting skips the frame instead.
      /// </summary>
      private readonly Dictionary<Sensitivity, byte> CalbetraSensitivityValues = new Dictionary<Sensitivity, byte>
      {
         { Sensitivity.Off,   0x4A }, // 74
         { Sensitivity.Sens1,    0x48 }, // 72
         { Sensitivity.Sens2,    0x47 }, // 71
         { Sensitivity.Sens3,    0x46 }, // 70
         { Sensitivity.Sens4,    0x45 } // 69
      };
      /// <summary>
      /// Function field of SendPackage. Only Room and Corridor are listed; Mode.Auto and
      /// Mode.SemiAuto are handled on the broadcast path through the ModeAuto and ModeSemiAuto
      /// commands instead.
      /// </summary>
      private readonly Dictionary<Mode, byte> CalbetraModeValues = new Dictionary<Mode, byte>
      {
         { Mode.Room,   0x4E }, // 78
         { Mode.Corridor,    0x4F }, // 79
         { Mode.NoChange,    NotSet }
      };
      /// <summary>
      /// Relay field of SendPackage; NoChange sends NotSet.
      /// </summary>
      private readonly Dictionary<Relay, byte> CalbetraRelayValues = new Dictionary<Relay, byte>
      {
         { Relay.HVAC,   0x50 }, // 80
         { Relay.Light,    0x51 }, // 81
         { Relay.CutOff,    0x52 }, // 82
         { Relay.NoChange,    NotSet }
      };
      /// <summary>
      /// DaylightZones field of SendPackage.
      /// </summary>
      private readonly Dictionary<Zones, byte> CalbetraDaylightZonesValues = new Dictionary<Zones, byte>
      {
         { Zones.Zones2,    0x3C }, // 60
         { Zones.Zones3,    0x3D }, // 61
         { Zones.NoChange,    NotSet }
      };
      /// <summary>
      /// These three ZoneMode tables use separate code pairs for the daylight group, zone 3 and
      /// zone 4. This lets one ZoneMode value yield a different byte for each of the last three
      /// SendPackage fields.
      /// </summary>
      private readonly Dictionary<ZoneMode, byte> CalbetraDaylightZoneModeValues = new Dictionary<ZoneMode, byte>
      {
         { ZoneMode.Auto,   0x53 }, // 83
         { ZoneMode.SemiAuto,    0x54 }, // 84
         { ZoneMode.NoChange,    NotSet }
      };
      private readonly Dictionary<ZoneMode, byte> CalbetraZone3ZoneModeValues = new Dictionary<ZoneMode, byte>
      {
         { ZoneMode.Auto,   0x55 }, // 85
         { ZoneMode.SemiAuto,    0x56 }, // 86
         { ZoneMode.NoChange,    NotSet }
      };
      private readonly Dictionary<ZoneMode, byte> CalbetraZone4ZoneModeValues = new Dictionary<ZoneMode, byte>
      {
          { ZoneMode.Auto,   0x57 }, // 87
          { ZoneMode.SemiAuto,    0x58 }, // 88
          { ZoneMode.NoChange,    NotSet }
      };

      /// <summary>
      /// Single-byte broadcast command codes. The dim and lux variants share codes (0x02 and 0x03).
      /// A command missing here throws KeyNotFoundException in the broadcast branch of SendCommand.
      /// </summary>
      private readonly Dictionary<Command, byte> BroadcastCommandValues = new Dictionary<Command, byte>
      {
         { Command.DimMinusAll,    0x03 },
         { Command.DimPlusAll,    0x02 },
         { Command.LuxMinus,    0x03 },
         { Command.LuxPlus,    0x02 },
         { Command.Test,    0x05 },
         { Command.ModeAuto,    0x08 },
         { Command.ModeSemiAuto,    0x0C },
         { Command.LightOnOffAll,    0x0D },
         { Command.LuxLearning, 0x01 },
         { Command.Unlock, 0x04 },
         { Command.Lock, 0x0F }
      };

      // All supported commands must be listed here
      private readonly Dictionary<Command, byte[]> CalbetraCommandValues = new Dictionary<Command, byte[]>
      {
         // Statemachine commands
         {Command.Auto, new byte[] { 0x24, 0x21, 0x4b }}, // 36, 33, 75
         {Command.DimMinusAll, new byte[]{ 0x1e }}, // 30
         {Command.DimPlusAll, new byte[]{ 0x1f }}, // 31
         {Command.DimMinus, new byte[]{ 0x18, 0x1e } }, // 24, 30
         {Command.DimPlus,  new byte[]{ 0x18, 0x1f } }, // 24, 31
         {Command.Test, new byte[]{ 0x24, 0x21, 0x25 } }, // 36, 33, 37
         // Additional commands to statemachine
         {Command.LightOnOffAll, new byte[]{0x1c} }, // 28
         {Command.LightOnOff, new byte[]{ 0x18, 0x1c } }, // 24, 28
         // Scene commands require that store button is active for x seconds IMD-CN-24
         {Command.SaveScene1, new byte[]{ 0x63 } }, // 99
         {Command.SaveScene2, new byte[]{ 0x64 } }, // 100
         {Command.SaveScene3, new byte[]{ 0x65 } }, // 101
         {Command.SaveScene4, new byte[]{ 0x66 } }, // 102
         // Scene commands can be send without store button
         {Command.RecallScene1, new byte[]{ 0x5b } }, // 91
         {Command.RecallScene2, new byte[]{ 0x5c } }, // 92
         {Command.RecallScene3, new byte[]{ 0x5d } }, // 93
         {Command.RecallScene4, new byte[]{ 0x5e } }, // 94
         // Functionality from Super administrator list
         {Command.FactoryReset, new byte[]{ 0x37 } }, // 55
         {Command.BurnInOn, new byte[]{ 0x39 } }, // 57
         {Command.BurnInOff, new byte[]{ 0x38 } }, // 56
         {Command.AssignZonesStart, new byte[]{ 0x22 } }, // 34
         {Command.ChangeZonesStart, new byte[]{ 0x01 } }, // 01
         {Command.AssignZone, new byte[]{ 0x18 } }, // 24
         {Command.AssignZoneWithMultizone, new byte[]{ 0x6D } }, // 109
         {Command.AssignHlk,  new byte[]{ 0x0E, 0x18 } }, // 14, 24
         {Command.AssignCutOf,  new byte[]{ 0x0E, 0x1A } }, // 14, 26
         {Command.AssignNext, new byte[]{ 0x02 } }, // 02
         {Command.AssignZonesFinish, new byte[]{ 0x21 } }, // 33
         // Calibration
         {Command.CalibrateLux, new byte[]{ 0x42 } }, // 66
         {Command.NightLevel, new byte[]{ 0x1B } }, // 27
         // Lux level update due to external changes
         {Command.LuxMinus, new byte[]{ 0x68, 0x45, 0x69 } }, // 104, 69, 105
         {Command.LuxPlus, new byte[]{ 0x68, 0x45, 0x6A } }, // 104, 69, 106
         {Command.LuxMinusHold, new byte[]{ 0x69, 0x69, 0x69, 0x69, 0x69 } }, // 105, 105, 105, 105, 105
         {Command.LuxPlusHold, new byte[]{ 0x6A, 0x6A, 0x6A, 0x6A, 0x6A} }, // 106, 106, 106, 106, 106
         {Command.LuxMinusReleased, new byte[]{ 0x6B } }, // 107
         {Command.LuxPlusReleased, new byte[]{ 0x6B } }, // 107
         // Status, Start=0x10,OpCode,DATA
         {Command.StatusTime1,new byte[]{ 0x11, 0x0C, 0x18 } }, // 17, 12, 24
         {Command.StatusTime2,new byte[]{ 0x11, 0x0C, 0x19 } }, // 17, 12, 25
         {Command.StatusTime3,new byte[]{ 0x11, 0x0C, 0x1A } }, // 17, 12, 26
         {Command.StatusTime4,new byte[]{ 0x11, 0x0C, 0x1B } }, // 17, 12, 27
         {Command.StatusBurnIn,new byte[]{ 0x11, 0x10} },
         {Command.StatusLuxLevel,new byte[]{ 0x11, 0x0D} },
         {Command.StatusMode,new byte[]{ 0x11, 0x0E} },
         {Command.StatusMinOrOff,new byte[]{ 0x11, 0x17} },
         {Command.Status23DaylightZones,new byte[]{ 0x11, 0x13} },
         {Command.StatusZone,new byte[]{ 0x11, 0x18} },
         {Command.StatusAutoSemi,new byte[]{ 0x11, 0x67, 0x18} }, // 17, 103, 24 
         {Command.StatusAutoSemiNoZone,new byte[]{ 0x11, 0x67 } }, // 17, 103
         {Command.StatusCalibration,new byte[]{ } },
         {Command.StatusVersion, new byte[]{ 0x79 } }, // Status Version IMD-CN-10
      // Standby
         {Command.StandbyStart,new byte[] { } },
         {Command.StandbyStop,new byte[] { 0x21} }, // Stop Standby change IMD-CN-14
         {Command.StandbyMinus,new byte[] { 0x4C } }, // Standby Level - IMD-CN-48
         {Command.StandbyPlus,new byte[] { 0x4D } }, // Standby Level + IMD-CN-49
         {Command.StandbyMinusHold,new byte[] { } }, // Standby -- with special step size (pressed and hold) IM-DN-109	   
         {Command.StandbyPlusHold,new byte[] { } }, // Standby ++ with special step size (pressed and hold) IM-DN-110                      
         {Command.Lock, new byte[]{ 0x21} }, // Sub admin Lock
         {Command.RfLearn, new byte[]{ 0x12 } }, // Rf Learn IMD-CN-18
         {Command.DayLightZone, new byte[]{ 0x18 } }, // Select Daylight zone
         {Command.SecZone3, new byte[]{ 0x19 } }, // Select Sec zone 3
         {Command.SecZone4, new byte[]{ 0x1A } } // Select Sec zone 4
      };

      /// <summary>
      /// Backing fields for the supported lists, each filled from one constructor array. An empty
      /// array makes the matching Is...Supported property false. The two night lists are exposed
      /// only through their Supported... methods.
      /// </summary>
      private SupportedList<LightLevel> lightLevelEnumSupportedList;
      private SupportedList<Sensitivity> sensitivityEnumSupportedList;
      private SupportedList<Time> timeEnumSupportedList;
      private SupportedList<Time> hvacTimeEnumSupportedList;
      private SupportedList<Time> cutOffEnumSupportedList;
      private SupportedList<Time> standbyTimeEnumSupportedList;
      private SupportedList<Percentage> standbyPercentEnumSupportedList;
      private SupportedList<Percentage> nightPresenceEnumSupportedList;
      private SupportedList<Percentage> nightAbsenceEnumSupportedList;

      /// <summary>
      /// Sent as the second WriteDaliTx argument of every frame except the second half of an
      /// extended message.
      /// </summary>
      private byte CustomerCode { get; set; }
      protected SupportedList<LightLevel> LightLevelEnumSupportedList { get { return lightLevelEnumSupportedList; } set { lightLevelEnumSupportedList = value; } }
      /// <summary>
      /// Fixed single channel; the broadcast configuration frame carries exactly one lux byte.
      /// </summary>
      public int LightLevelChannels { get { return 1; } }
      protected SupportedList<Sensitivity> SensitivityEnumSupportedList { get { return sensitivityEnumSupportedList; } set { sensitivityEnumSupportedList = value; } }
      protected SupportedList<Time> TimeEnumSupportedList { get { return timeEnumSupportedList; } set { timeEnumSupportedList = value; } }
      public int TimeChannels { get { return 1; } }
      protected SupportedList<Time> HvacTimeEnumSupportedList { get { return hvacTimeEnumSupportedList; } set { hvacTimeEnumSupportedList = value; } }
      protected SupportedList<Time> CutOffEnumSupportedList { get { return cutOffEnumSupportedList; } set { cutOffEnumSupportedList = value; } }
      protected SupportedList<Time> StandbyTimeEnumSupportedList { get { return standbyTimeEnumSupportedList; } set { standbyTimeEnumSupportedList = value; } }
      protected SupportedList<Percentage> StandbyPercentEnumSupportedList { get { return standbyPercentEnumSupportedList; } set { standbyPercentEnumSupportedList = value; } }
      /// <summary>
      /// Set only in the constructor. Broadcast and Comfort are tested independently and can both
      /// be true. Basic is true only when both of them are false, so at least one flag is always
      /// set.
      /// </summary>
      public bool IsDaliBroadcastSupported { get; private set; }
      public bool IsDaliBasicSupported { get; private set; }
      public bool IsDaliComfortSupported { get; private set; }

      /// <summary>
      /// Wraps each array in a SupportedList and then derives the DALI feature flags. The order
      /// matters because the Comfort test reads CommandSupportedList, which is assigned just above
      /// it.
      /// </summary>
      public ProductUnidirectionalDali(ProductId productId, Protocol protocol, IGateway gateway, byte customerCode, Command[] commandSupported,
         LightLevel[] lightLevelSupported, Sensitivity[] sensitivitySupported, Time[] timeSupported, Time[] hvacTimeSupported, Time[] cutOffSupported, Time[] standbyTimeSupported, Percentage[] standbyPercentSupported, Percentage[] nightPresenceSupported, Percentage[] nightAbsenceSupported)
         : base(productId, gateway)
      {
         // Picks the branch taken later by SendConfiguration and SendCommand. A protocol other
         // than DaliBroadcast or Calbetra makes the single-command SendCommand overload throw.
         Protocol = protocol;
         CustomerCode = customerCode;

         CommandSupportedList = new SupportedList<Command>(commandSupported);
         LightLevelEnumSupportedList = new SupportedList<LightLevel>(lightLevelSupported);
         SensitivityEnumSupportedList = new SupportedList<Sensitivity>(sensitivitySupported);
         TimeEnumSupportedList = new SupportedList<Time>(timeSupported);
         HvacTimeEnumSupportedList = new SupportedList<Time>(hvacTimeSupported);
         CutOffEnumSupportedList = new SupportedList<Time>(cutOffSupported);
         StandbyTimeEnumSupportedList = new SupportedList<Time>(standbyTimeSupported);
         StandbyPercentEnumSupportedList = new SupportedList<Percentage>(standbyPercentSupported);
         nightPresenceEnumSupportedList = new SupportedList<Percentage>(nightPresenceSupported);
         nightAbsenceEnumSupportedList = new SupportedList<Percentage>(nightAbsenceSupported);

         if (protocol == Protocol.DaliBroadcast)
         {
            IsDaliBroadcastSupported = true;
         }
         // Comfort support is inferred only from SaveScene1 being in the supported commands. For
         // example, a Calbetra product without scene commands ends up as Basic, and SendCommand
         // then uses StatusAutoSemiNoZone for it.
         if (SupportedCommand().IsSupported(Command.SaveScene1))
         {
            IsDaliComfortSupported = true;
         }
         if (IsDaliBroadcastSupported == false && IsDaliComfortSupported == false)
         {
            IsDaliBasicSupported = true;
         }
      }

      #region IProduct members
      /// <summary>
      /// Each Is...Supported property is true when its list has at least one entry. The
      /// Supported... methods hand back the list built in the constructor through an out parameter.
      /// </summary>
      public bool IsLightLevelSupported
      {
         get { return lightLevelEnumSupportedList.List.Any(); }
      }
      public void SupportedLightLevel(out SupportedList<LightLevel> supported)
      {
         supported = lightLevelEnumSupportedList;
      }
      public bool IsSensitivitySupported { get { return sensitivityEnumSupportedList.List.Any(); } }
      public void SupportedSensitivity(out SupportedList<Sensitivity> supported)
      {
         supported = sensitivityEnumSupportedList;
      }
      public bool IsTimeSupported { get { return timeEnumSupportedList.List.Any(); } }
      public void SupportedTime(out SupportedList<Time> supported)
      {
         supported = timeEnumSupportedList;
      }
      public bool IsHvacTimeSupported { get { return hvacTimeEnumSupportedList.List.Any(); } }
      public void SupportedHvacTime(out SupportedList<Time> supported)
      {
         supported = hvacTimeEnumSupportedList;
      }
      public bool IsCutOffSupported { get { return cutOffEnumSupportedList.List.Any(); } }
      public void SupportedCutOff(out SupportedList<Time> supported)
      {
         supported = cutOffEnumSupportedList;
      }
      public bool IsStandbyTimeSupported { get { return standbyTimeEnumSupportedList.List.Any(); } }
      public bool IsStandbyPercentSupported { get { return standbyPercentEnumSupportedList.List.Any(); } }
      public void SupportedStandbyTime(out SupportedList<Time> supported)
      {
         supported = standbyTimeEnumSupportedList;
      }
      public void SupportedStandbyPercent(out SupportedList<Percentage> supported)
      {
         supported = standbyPercentEnumSupportedList;
      }
      public bool IsNightPresenceSupported { get { return nightPresenceEnumSupportedList.List.Any(); } }
      public void SupportedNightPresence(out SupportedList<Percentage> supported)
      {
         supported = nightPresenceEnumSupportedList;
      }
      public bool IsNightAbsenceSupported { get { return nightAbsenceEnumSupportedList.List.Any(); } }
      public void SupportedNightAbsence(out SupportedList<Percentage> supported)
      {
         supported = nightAbsenceEnumSupportedList;
      }

      /// <summary>
      /// Precondition: settings must be StandardSettings for DaliBroadcast and ComfortSettings for
      /// Calbetra. The "as" cast yields null otherwise, and the first member access then throws.
      /// For any other protocol only the protocol set-up and the recording calls run.
      /// </summary>
      public async Task SendConfiguration(SettingsBase settings)
      {
         // Opens the recording that the StopSequenceRecording call at the end closes. Every frame
         // written in between, including those written inside SendCommand, falls within it.
         await Gateway.StartSequenceRecording();
         // Runs before anything else. SendCommand calls SetProtocol again for each command, so the
         // protocol is set several times during one configuration.
         await SetProtocol(Protocol, IRTransmitDelay);

         if (Protocol == Protocol.DaliBroadcast)
         {
            var config = settings as StandardSettings;

            // Goes through SendCommand, which on the broadcast path sends the single Unlock byte
            // 0x04.
            if (CommandSupportedList.IsSupported(Command.Unlock))
            {
               await SendCommand(Command.Unlock);
            }

            // A null Modus leaves the mode unchanged. suppressUnlock is true because ModeAuto and
            // ModeSemiAuto count as unlock-requiring in SendCommand, and the unlock has already
            // been sent just above.
            if (config.Modus != null)
            {
               await Task.Delay(500);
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
            // Waits 2000 ms between the mode and unlock steps and the configuration frame. This
            // wait happens even when no mode was sent.
            await Task.Delay(2000);

            // Configure Product
            var data = new byte[3];
            // Fills lux, time and standby in that order, replacing Unused by Lux100, T15min and
            // T15min. For example, Lux300, T5min and TOn give {0x11, 0x15, 0x1F}, sent without
            // high bits.
            if (config.LuxChannel1 == LightLevel.Unused)
            {
               data[0] = BroadcastLightLevelValues[LightLevel.Lux100];
            }
            else
            {
               data[0] = BroadcastLightLevelValues[config.LuxChannel1.Value];
            }
            if (config.TimeChannel1 == Time.Unused)
            {
               data[1] = BroadcastTimeValues[Time.T15min];
            }
            else
            {
               data[1] = BroadcastTimeValues[config.TimeChannel1];
            }
            if (config.Standby.Value == Time.Unused)
            {
               data[2] = BroadcastStandbyValues[Time.T15min];
            }
            else
            {
               data[2] = BroadcastStandbyValues[config.Standby.Value];
            }
            // All three values go out in one broadcast frame, followed by a 300 ms wait.
            await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
            Log.Info(string.Format("\nLux  {0}\nTime  {1}\nStandby {2}", config.LuxChannel1.Value.ToString(), config.TimeChannel1.ToString(), config.Standby.Value.ToString()));
            await Task.Delay(IRTransmitDelay * data.Length);

            // After setting the configuration, send the Lux Learning command if it must be run
            if (config.LuxChannel1 != null && config.LuxChannel1 == LightLevel.Learn)
            {
               await Task.Delay(500);
               await SendCommand(Command.LuxLearning, 0, true);
            }
         }
         else if (Protocol == Protocol.Calbetra)
         {
            // Calbetra sends the sensitivity frames first, then the 13-byte package, then the
            // optional extended messages. The block comment below requires this order.
            var config = settings as ComfortSettings;

            if (CommandSupportedList.IsSupported(Command.Unlock))
            {
               await SendCommand(Command.Unlock);
            }

            byte[] data;

            /* Configure Product, sensitivity values must be sent first
             * After sensitivity the whole payload must be sent or nothing at all
             * If configuring a product without using the UI then 127 values can be used
             * for values supported by Push Configurator but not this app.
             * 
             * Note: Push Configurator uses sensitivity in the range 0-15
             * 
             * Both PDM-1 and motionCON support sensType Single and Sectors.
             * motionCON R1.1, Ceiling and Wall, also supports SectorS. motionCON R1.1, Outdoor does not
             */
            if (config.SensType == SensType.Single)
            {
               if (config.SensSingle != null)
               {
                  // Opcode 0x5F followed by the sensitivity byte, both with the high bit ORed in.
                  // For example, Sens2 (0x47) goes out as {0xDF, 0xC7}, followed by a 200 ms wait.
                  data = new byte[] { 0x5f, 0 };
                  // DALI TX:	5F AA            // Command 95 Sensor S (Single Sensor) Type 01 = Off (IMD-CN-34a)
                  data[1] = CalbetraSensitivityValues[(Sensitivity)config.SensSingle];
                  for (int i = 0; i < data.Length; i++)
                  {
                     data[i] |= 0x80;
                  }
                  Log.Info(string.Format("\nSensS {0}", (Sensitivity)config.SensSingle));
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
                  await Task.Delay(IRTransmitDelay * data.Length);
               }
            }
            else if (config.SensType == SensType.Sectors)
            {
               // Note null indicating no change, 
               if (config.SensA != null)
               {
                  // Each sector has its own opcode: A 0x60, B 0x61, C 0x62. Each is sent only when
                  // its setting is not null, so a null sector is simply left unchanged.
                  data = new byte[] { 0x60, 0 };
                  // DALI TX:	60 AA            // Command 96 Sensor A  (IMD-CN-34b)
                  data[1] = CalbetraSensitivityValues[(Sensitivity)config.SensA];
                  for (int i = 0; i < data.Length; i++)
                  {
                     data[i] |= 0x80;
                  }
                  Log.Info(string.Format("\nSensA  {0}", (Sensitivity)config.SensA));
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
                  await Task.Delay(IRTransmitDelay * data.Length);
               }

               if (config.SensB != null)
               {
                  data = new byte[] { 0x61, 0 };
                  // DALI TX:	61 AA            // Command 97 Sensor B  (IMD-CN-34c)
                  data[1] = CalbetraSensitivityValues[(Sensitivity)config.SensB];
                  for (int i = 0; i < data.Length; i++)
                  {
                     data[i] |= 0x80;
                  }
                  Log.Info(string.Format("\nSensB  {0}", (Sensitivity)config.SensB));
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
                  await Task.Delay(IRTransmitDelay * data.Length);
               }

               if (config.SensC != null)
               {
                  data = new byte[] { 0x62, 0 };
                  // DALI TX:	62 AA            // Command 98 Sensor C  (IMD-CN-34d)
                  data[1] = CalbetraSensitivityValues[(Sensitivity)config.SensC];
                  for (int i = 0; i < data.Length; i++)
                  {
                     data[i] |= 0x80;
                  }
                  Log.Info(string.Format("\nSensC  {0}", (Sensitivity)config.SensC));
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
                  await Task.Delay(IRTransmitDelay * data.Length);
               }
            }

            // Logs every package field, writing "Null" for the ones that will go out as NotSet.
            Log.Info(string.Format("\n" + "Function   {0}\n" + "Relay      {1}\n" + "DLZones    {2}\n" + "Lux        {3}\n" + "LuxMax     {4}\n" +
               "Light      {5}\n" + "HVAC       {6}\n" + "Cutoff     {7}\n" + "Standby    {8}\n" + "MinIll     {9}\n" +
               "DLZoneMode {10}\n" + "Zone3Mode  {11}\n" + "Zone4Mode  {12}",
               config.Function == null ? "Null" : config.Function.ToString(),
               config.Relay == null ? "Null" : config.Relay.ToString(),
               config.DaylightZones == null ? "Null" : config.DaylightZones.ToString(),
               config.Lux == null ? "Null" : config.Lux.ToString(),
               config.LuxMax == null ? "Null" : config.LuxMax.ToString(),
               config.Light == null ? "Null" : config.Light.ToString(),
               config.HVAC == null ? "Null" : config.HVAC.ToString(),
               config.CutOff == null ? "Null" : config.CutOff.ToString(),
               config.Standby == null ? "Null" : config.Standby.ToString(),
               config.MinIllumination == null ? "Null" : config.MinIllumination.ToString(),
               config.DaylightGroup == null ? "Null" : config.DaylightGroup.ToString(),
               config.Zone3 == null ? "Null" : config.Zone3.ToString(),
               config.Zone4 == null ? "Null" : config.Zone4.ToString()));

            // Every field is always sent in this fixed order, with null mapped to NotSet.
            // MinIllumination maps true to 0x44 and false to 0x43. For example, Function = Room,
            // Lux = Lux300 and everything else null gives 0x4E, 0x7F, 0x7F, 0x28, 0x7F, and so on,
            // which SendPackage transmits as 0xCE, 0xFF, 0xFF, 0xA8, 0xFF, and so on.
            await SendPackage(
               config.Function == null ? NotSet : CalbetraModeValues[(Mode)config.Function],
               config.Relay == null ? NotSet : CalbetraRelayValues[(Relay)config.Relay],
               config.DaylightZones == null ? NotSet : CalbetraDaylightZonesValues[(Zones)config.DaylightZones],
               config.Lux == null ? NotSet : CalbetraLightLevelValues[(LightLevel)config.Lux],
               config.LuxMax == null ? NotSet : CalbetraLightLevelValues[(LightLevel)config.LuxMax],
               config.Light == null ? NotSet : CalbetraTimeValues[(Time)config.Light],
               config.HVAC == null ? NotSet : CalbetraTimeValues[(Time)config.HVAC],
               config.CutOff == null ? NotSet : CalbetraTimeValues[(Time)config.CutOff],
               config.Standby == null ? NotSet : CalbetraTimeValues[(Time)config.Standby],
               config.MinIllumination == null ? NotSet : ((bool)config.MinIllumination) ? (byte)0x44 : (byte)0x43,
               config.DaylightGroup == null ? NotSet : CalbetraDaylightZoneModeValues[(ZoneMode)config.DaylightGroup],
               config.Zone3 == null ? NotSet : CalbetraZone3ZoneModeValues[(ZoneMode)config.Zone3],
               config.Zone4 == null ? NotSet : CalbetraZone4ZoneModeValues[(ZoneMode)config.Zone4]);

            // This block runs only when the nullable flag is exactly true. The order is Absence,
            // Presence, Standby, daylight control, then the fixed final message. Each step is one
            // extended message with a 400 ms wait after it.
            if (config.R11FeaturesActive == true)
            {
               // Additional features only for Ceiling and Wall introduced in R1.1
               // Important to send the data in the correct order.
               if (config.NightAbsence != null)
               {
                  // The NoChange check is needed because the table maps NoChange to NotSet, which
                  // would otherwise be sent as a level.
                  if (config.NightAbsence != Percentage.NoChange)
                  {
                     Log.Info(string.Format("NightAbsence   {0}", config.NightAbsence.ToString()));
                     await SendExtendedMessage(ExtendedMessageOpCode.SetLevel,
                        new byte[] { (byte)ExtendedMessageSetLevelFunction.Absence, CalbetraPercentageValues[(Percentage)config.NightAbsence] });
                  }
               }
               if (config.NightPresence != null)
               {
                  if (config.NightPresence != Percentage.NoChange)
                  {
                     Log.Info(string.Format("NightPresence  {0}", config.NightPresence.ToString()));
                     await SendExtendedMessage(ExtendedMessageOpCode.SetLevel,
                        new byte[] { (byte)ExtendedMessageSetLevelFunction.Presence, CalbetraPercentageValues[(Percentage)config.NightPresence] });
                  }
               }
               if (config.StandbyPercent != null)
               {
                  if (config.StandbyPercent != Percentage.NoChange)
                  {
                     Log.Info(string.Format("StandbyPercent {0}", config.StandbyPercent.ToString()));
                     await SendExtendedMessage(ExtendedMessageOpCode.SetLevel,
                        new byte[] { (byte)ExtendedMessageSetLevelFunction.Standby, CalbetraPercentageValues[(Percentage)config.StandbyPercent] });
                  }
               }
               // Unlike the percentage fields, this one has no NoChange filter: any non-null value
               // is sent.
               if (config.DaylightControlActive != null)
               {
                  Log.Info(string.Format("DLC active     {0}", config.DaylightControlActive.ToString()));
                  await SendExtendedMessage(ExtendedMessageOpCode.SetLevel,
                     new byte[] { (byte)ExtendedMessageSetLevelFunction.NoDlc, DaylightControlValues[(DaylightControl)config.DaylightControlActive] });
               }
               // A situation in where DLC is not active
               // Config = All Lux max is at its lowest, night absence is set to 100%, DLC = unchecked
               // Solution - Send a 2% value, after, DLC = unchecked
               Log.Info("OpCode.SetLevel  0x02");
               // Sent on every R1.1 transfer, even when all the optional fields above were null.
               await SendExtendedMessage(ExtendedMessageOpCode.SetLevel, new byte[] { 0x05, 0x02 });
            }
         }

         // Do not remove, required when recording DALI sequences
         await Gateway.StopSequenceRecording();
      }

      /// <summary>
      /// Copies the 13 fields in the order SendConfiguration passes them, sets the high bit on
      /// each, and writes them as one Block frame followed by a 1300 ms wait. NotSet fields
      /// therefore arrive as 0xFF.
      /// </summary>
      async Task SendPackage(byte mode, byte relay, byte zones, byte lux, byte maxLux, byte time, byte hvac, byte cutoff, byte standby, byte minLight, byte semiAutoDaylight, byte semiAutoZone3, byte semiAutoZone4)
      {
         var data = new byte[] { mode, relay, zones, lux, maxLux, time, hvac, cutoff, standby, minLight, semiAutoDaylight, semiAutoZone3, semiAutoZone4 };
         for (int i = 0; i < data.Length; i++)
         {	// IMD-CN-13 part 2
            data[i] |= 0x80;
         }
         await Gateway.WriteDaliTx(DaliTxTypeCalbetraBlock, CustomerCode, data);
         await Task.Delay(IRTransmitDelay * data.Length);
      }

      /// <summary>
      /// Builds [opCode, 0x00, payload length, payload...] without setting high bits. For example,
      /// a SetLevel call with a two-byte payload gives five bytes with 2 in the length slot. Two
      /// AppFast frames are sent back to back with no wait between them: a fixed two-byte lead-in
      /// under CustomerCode, then the payload under RcMsgCode. The callers in this class pass two-
      /// or three-byte payloads.
      /// </summary>
      async Task SendExtendedMessage(ExtendedMessageOpCode opCode, byte[] data)
      {
         var uncodedData = new byte[3 + data.Length];
         uncodedData[0] = (byte)opCode;
         uncodedData[1] = 0x00; // ApplicationAddress
         uncodedData[2] = (byte)data.Length;
         Array.Copy(data, 0, uncodedData, 3, data.Length);
         await Gateway.WriteDaliTx(DaliTxTypeCalbetraAppFast, CustomerCode, new byte[] { 0xCE, 0xFE });
         // 20pz+mdny send the second message within 129 ms, recommended minimum time is 40 ms
         // 26pz+24qc min 528, pz+mdny min 174
         // Send CodeWords 250 559 550 161 it is impossible to distinguish between pz+mdny and 26pz+24qc
         await Gateway.WriteDaliTx(DaliTxTypeCalbetraAppFast, RcMsgCode, uncodedData);
         await Task.Delay(ExtendedMessageTransmitDelay);
      }

      /// <summary>
      /// zone 0 means "no zone rewrite". suppressUnlock skips the automatic unlock, and only on the
      /// broadcast path. The protocol is set again on every call.
      /// </summary>
      public async Task SendCommand(Command command, int zone = 0, bool suppressUnlock = false)
      {
         await SetProtocol(Protocol, IRTransmitDelay);

         // The scene test is a numeric range over the Command enum, so it covers every value
         // declared between RecallScene1 and SaveScene4.
         var requiresUnlock = command == Command.Test || command == Command.CalibrateLux || command == Command.TestOn ||
            command == Command.AssignZonesStart || command == Command.ChangeZonesStart ||
            command == Command.ModeAuto || command == Command.ModeSemiAuto ||
            (command >= Command.RecallScene1 && command <= Command.SaveScene4);
         byte[] data;

         if (Protocol == Protocol.DaliBroadcast)
         {
            // Unlock-requiring commands get a separate one-byte Unlock frame and a 100 ms wait
            // before the command byte itself.
            if (requiresUnlock && !suppressUnlock)
            {
               data = new byte[] { BroadcastCommandValues[Command.Unlock] };
               Log.Info("\nCommand: Unlock");
               await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
               await Task.Delay(IRTransmitDelay * data.Length);
            }
            data = new byte[1];
            data[0] = BroadcastCommandValues[command];
            await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
            await Task.Delay(IRTransmitDelay * data.Length);
         }
         else if (Protocol == Protocol.Calbetra)
         {
            // Send Calibration status command only via Broadcast.
            if (command == Command.StatusCalibration)
            {
               Log.Info(string.Format("\nCommand: {0}", command.ToString()));
               data = new byte[] { 0x11, 0x16 };
               await Gateway.WriteDaliTx(DaliTxTypeBroadcast, CustomerCode, data);
               await Task.Delay(IRTransmitDelay * data.Length);
            }
            else if (command == Command.StandbyStart)
            {
               Log.Info(string.Format("\nCommand: {0}", command.ToString()));
               data = new byte[] { 0x00, 0x9E };
               await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
               await Task.Delay(IRTransmitDelay * data.Length);
            }
            else if (command == Command.StandbyMinusHold)
            {
               Log.Info(string.Format("\nCommand: {0}", command.ToString()));
               data = new byte[] { 0x1e, 0x1e, 0x1e, 0x1e, 0x1e };
               await Gateway.WriteDaliTx(DaliTxTypeCalbetraAppFast, CustomerCode, data);
               await Task.Delay(IRTransmitDelay * data.Length);
            }
            else if (command == Command.StandbyPlusHold)
            {
               Log.Info(string.Format("\nCommand: {0}", command.ToString()));
               data = new byte[] { 0x1f, 0x1f, 0x1f, 0x1f, 0x1f };
               await Gateway.WriteDaliTx(DaliTxTypeCalbetraAppFast, CustomerCode, data);
               await Task.Delay(IRTransmitDelay * data.Length);
            }
            else
            {
               // Send StatusAutoSemi command without zone.
               if (command == Command.StatusAutoSemi && IsDaliBasicSupported == true)
               {
                  command = Command.StatusAutoSemiNoZone;
               }

               // ToArray makes a copy, so the zone rewrite and the high-bit pass below do not
               // change the shared table arrays.
               data = CalbetraCommandValues[command].ToArray();

               // Only the first 0x18, 0x45 or 0x6D found is replaced by its base value plus zone -
               // 1, so zone 1 leaves the bytes as they are. For example, DimPlus {0x18, 0x1F} with
               // zone 3 becomes {0x1A, 0x1F} and is sent as {0x9A, 0x9F}. LuxPlus with zone 2
               // changes its 0x45 to 0x46.
               if (zone != 0)
               {
                  int index = Array.FindIndex(data, x => x == 0x18);
                  if (index != -1)
                     data[index] = (byte)(0x18 + zone - 1);
               }
               if (zone != 0)
               {
                  int index = Array.FindIndex(data, x => x == 0x45);
                  if (index != -1)
                     data[index] = (byte)(0x45 + zone - 1);
               }
               if (zone != 0)
               {
                  int index = Array.FindIndex(data, x => x == 0x6d);
                  if (index != -1)
                     data[index] = (byte)(0x6d + zone - 1);
               }
               // Every Calbetra application byte carries the high bit. 0x1e is sent as 0x9e, and a
               // byte that already has it stays the same.
               for (int i = 0; i < data.Length; i++)
               {	// IMD-CN-11
                  data[i] |= 0x80;
               }

               Log.Info(string.Format("\nCommand: {0} Zone: {1}", command.ToString(), zone.ToString()));
               // Lux and standby stepping frames use the fast type and wait only 10 ms per byte.
               // Every other command uses the App type with the normal 100 ms per byte.
               if (command == Command.LuxPlus || command == Command.LuxMinus || command == Command.LuxPlusHold || command == Command.LuxMinusHold ||
                  command == Command.StandbyPlus || command == Command.StandbyMinus || command == Command.StandbyPlusHold || command == Command.StandbyMinusHold)
               {
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraAppFast, CustomerCode, data);
                  await Task.Delay(10 * data.Length);
               }
               else
               {
                  await Gateway.WriteDaliTx(DaliTxTypeCalbetraApp, CustomerCode, data);
                  await Task.Delay(IRTransmitDelay * data.Length);
               }
            }
         }
         else throw new Exception("Only supported for DALI");
      }

      /// <summary>
      /// Accepts only SetLuxAtDesk and does not check the protocol. The payload is the zone as a
      /// single byte followed by the value in little-endian order. For example, zone 2 and 500
      /// (0x01F4) give {0x02, 0xF4, 0x01}, sent as an extended message with length 3.
      /// </summary>
      public async Task SendCommand(Command command, int zone, ushort data)
      {
         if (command != Command.SetLuxAtDesk)
            throw new Exception("Method call only supported for SetLuxAtDesk");

         await SetProtocol(Protocol, IRTransmitDelay);
         var buffer = new byte[3];
         buffer[0] = (byte)zone;
         BufferAccess.WriteUInt16LittleEndian(data, buffer, 1);
         await SendExtendedMessage(ExtendedMessageOpCode.SetLuxAtDesk, buffer);
      }

      #endregion
   }
}
