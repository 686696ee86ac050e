/*
 * Settings for standard one-way products, as read by
 * ProductUnidirectionalStandard.SendConfiguration. Enums are stored as names in JSON, and nullable
 * members marked to ignore nulls are left out when unset. A null member makes SendConfiguration
 * skip that step.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class StandardSettings : SettingsBase
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public Sensitivity? Sens { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public LightLevel? LuxChannel1 { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public LightLevel? LuxChannel2 { get; set; }

        /// <summary>
        /// Not nullable, so it is always written and defaults to the enum's zero value.
        /// SendConfiguration looks it up in TimeValues whenever channel 1 is sent.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Time TimeChannel1 { get; set; }
        /// <summary>
        /// Unlike the members above, a null here is written out rather than omitted.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public Time? TimeChannel2 { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public Time? Standby { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public Technology? Tech { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public Mode? Modus { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public PetCommand? PetCmd { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore), JsonConverter(typeof(StringEnumConverter))]
        public Command? DetectionLedCmd { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ExtFunction? ExtFunction { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ExtEcoSetting? EcoSetting { get; set; }

        /// <summary>
        /// Traced through SendConfiguration: Lux2000 (4), Max (4) and T2min (5) give 4&lt;&lt;8 |
        /// 4&lt;&lt;4 | 5 = 0x0445 = 1093. That word is followed by the ModeAuto command and the
        /// tech steps.
        /// </summary>
        public static StandardSettings GetDefaultSettings()
        {
            return new StandardSettings
            {
                Sens = Sensitivity.Max,
                LuxChannel1 = LightLevel.Lux2000,
                TimeChannel1 = Time.T2min,
                Tech = Technology.PIR,
                Modus = Mode.Auto
            };
        }

        public StandardSettings()
        {
        }

        /// <summary>
        /// Copies only the base fields, so every standard setting stays null or default.
        /// </summary>
        public StandardSettings(SettingsBase settings) : base(settings)
        {
        }
    }
}
