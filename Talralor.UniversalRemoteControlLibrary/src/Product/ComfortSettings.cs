/*
 * Holds the presence-sensor settings for two product types and serializes each enum as its name
 * rather than its number through Newtonsoft.Json. GetDefaultSettings picks one of two private
 * builders by product type. The comfort builder sets every property declared here, while the basic
 * builder sets only a subset and leaves the rest null, false or zero.
 * OverrideUnusedSettingsWithDefault then uses the inherited ProductType to clear the settings a
 * basic product does not use, and to set IsBasic to match.
 */
using Selderex.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class ComfortSettings : SettingsBase
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public Mode? Function { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Relay? Relay { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Zones? DaylightZones { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ZoneMode? DaylightGroup { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ZoneMode? Zone3 { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ZoneMode? Zone4 { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LightLevel? Lux { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LightLevel? LuxMax { get; set; }

        /// <summary>
        /// When the value is null, the property is left out of the JSON instead of being written as
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? MinIllumination { get; set; }

        /// <summary>
        /// Unlike the other enums this one is not nullable, so it always has a value: the enum's
        /// zero value unless it is set.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SensType SensType { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Sensitivity? SensSingle { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Sensitivity? SensA { get; set; } // SG DALI MASTER COMFORT ONLY

        [JsonConverter(typeof(StringEnumConverter))]
        public Sensitivity? SensB { get; set; } // SG DALI MASTER COMFORT ONLY

        [JsonConverter(typeof(StringEnumConverter))]
        public Sensitivity? SensC { get; set; } // SG DALI MASTER COMFORT ONLY

        [JsonConverter(typeof(StringEnumConverter))]
        public Time? Light { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Time? HVAC { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Time? CutOff { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Time? Standby { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Percentage? StandbyPercent { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Percentage? NightPresence { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public Percentage? NightAbsence { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool NightAbsenceStandbyTimerOn { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool R11FeaturesActive { get; set; }

        /// <summary>
        /// A null value leaves this property out of the output entirely.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DaylightControl? DaylightControlActive { get; set; }

        public bool IsBasic { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ushort LuxZone1 { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ushort LuxZone2 { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ushort LuxZone3 { get; set; }

        public ComfortSettings()
        {
        }

        /// <summary>
        /// Only the base class members are taken from the argument; the body is empty, so every
        /// property declared here starts at its default (null, false or 0).
        /// </summary>
        public ComfortSettings(SettingsBase settings) : base(settings)
        {
        }

        /// <summary>
        /// For example, SG360PresenceDALIMasterBasic12m returns the basic defaults with IsBasic
        /// true, and any type other than the two checked throws System.Exception.
        /// </summary>
        public static ComfortSettings GetDefaultSettings(ProductType type)
        {
            if (type == ProductType.SG360PresenceDALIMasterComfort24m)
            {
                return GetComfortDefaultSettings();
            }

            if (type == ProductType.SG360PresenceDALIMasterBasic12m)
            {
                return GetBasicDefaultSettings();
            }

            throw new System.Exception($"Invalid product type {type} for ComfortSettings");
        }

        private static ComfortSettings GetComfortDefaultSettings()
        {
            // Every property of the class is set here, with SensA to SensC matching SensSingle at
            // Sens4, Lux and LuxMax both at Lux300, and the three LuxZone values at 0.
            return new ComfortSettings
            {
                Name = Localization.Current.DefaultConfiguration,
                R11FeaturesActive = false,

                Function = Mode.Room,
                Relay = Talralor.UniversalRemoteControlLibrary.Product.Relay.Light,
                SensType = SensType.Single,
                SensSingle = Sensitivity.Sens4,
                SensA = Sensitivity.Sens4,
                SensB = Sensitivity.Sens4,
                SensC = Sensitivity.Sens4,

                DaylightControlActive = DaylightControl.Active,
                DaylightZones = Zones.Zones2,
                DaylightGroup = ZoneMode.Auto,
                MinIllumination = true,
                Lux = LightLevel.Lux300,
                LuxMax = LightLevel.Lux300,
                Zone3 = ZoneMode.Auto,
                Zone4 = ZoneMode.Auto,

                Light = Time.T15min,
                Standby = Time.T10min,
                StandbyPercent = Percentage.Percent10,

                NightPresence = Percentage.Percent10,
                NightAbsence = Percentage.Percent10,

                NightAbsenceStandbyTimerOn = false,
                HVAC = Time.T30min,
                CutOff = Time.T60min,

                LuxZone1 = 0,
                LuxZone2 = 0,
                LuxZone3 = 0,

                IsBuiltin = true,
                IsBasic = false
            };
        }

        private static ComfortSettings GetBasicDefaultSettings()
        {
            // Only sensitivity, lux, light and standby settings are set. Function, Relay, SensA to
            // SensC, DaylightZones, Zone3, Zone4, HVAC, CutOff, StandbyPercent, NightPresence,
            // NightAbsence and DaylightControlActive stay null.
            return new ComfortSettings
            {
                Name = Localization.Current.DefaultConfiguration,

                SensType = SensType.Single,
                SensSingle = Sensitivity.Sens4,

                DaylightGroup = ZoneMode.Auto,
                MinIllumination = true,
                Lux = LightLevel.Lux300,
                LuxMax = LightLevel.Lux300,

                Light = Time.T15min,
                Standby = Time.T10min,

                IsBuiltin = true,
                IsBasic = true
            };
        }

        /// <summary>
        /// The base ProductType decides the branch; for any type other than the two checked,
        /// nothing is changed.
        /// </summary>
        public override void OverrideUnusedSettingsWithDefault()
        {
            if (ProductType == ProductType.SG360PresenceDALIMasterBasic12m)
            {
                // default of a nullable type is null, so each of these assignments clears the
                // setting rather than storing an enum value.
                Function = default(Mode?);
                Relay = default(Relay?);
                SensA = default(Sensitivity?);
                SensB = default(Sensitivity?);
                SensC = default(Sensitivity?);
                DaylightZones = default(Zones?);
                Zone3 = default(ZoneMode?);
                Zone4 = default(ZoneMode?);
                HVAC = default(Time?);
                CutOff = default(Time?);
                // IsBasic is forced to match the product type, whatever value was loaded or
                // copied.
                IsBasic = true;
            } 
            else if (ProductType == ProductType.SG360PresenceDALIMasterComfort24m)
            {
                // Only the flag is reset for the comfort product; every setting value is kept as
                // it is.
                IsBasic = false;
            }
        }
    }
}
