/*
 * Turns a settings object into display text with one "- title: value" line per setting, taking
 * titles and localized enum values from Localization.Current. ToLocalizedString picks a formatter
 * by runtime type. Standard settings add a line for each field that has a value, apart from the
 * time lines, which are always written. Comfort settings take either a short basic form or the
 * full form, depending on IsBasic. Each piece ends with "\n" before the next is joined on, so the
 * lines stay separate.
 */
namespace Selderex.Data
{
    using Talralor.UniversalRemoteControlLibrary.Product;

    /// <summary>
    /// Builds multi-line display text, one "- title: value" line per setting, in the current
    /// language.
    /// </summary>
    public static class SettingsLocalization
    {
        /// <summary>
        /// Types other than standard or comfort show only their name.
        /// </summary>
        public static string ToLocalizedString(this SettingsBase settings)
        {
            // The as cast after a passing is check cannot give null, so the formatter always gets
            // a non-null object. StandardSettings is checked before ComfortSettings.
            if (settings is StandardSettings)
                return (settings as StandardSettings).StandardSettingsToLocalizedString();
            if (settings is ComfortSettings)
                return (settings as ComfortSettings).ComfortSettingsToLocalizedString();
            return settings.Name;
        }
        
        static string StandardSettingsToLocalizedString(this StandardSettings settings)
        {
            // Starts empty and grows by appending. The time block always appends at least one
            // line, so the result is never empty and always ends with "\n".
            string description = "";
            // Localization.Current is read once here. Every line of this text then comes from the
            // same language object, even if Current is replaced while the text is being built.
            var currentTexts = Localization.Current;

            // Sensitivity
            if (settings.Sens.HasValue)
            {
                // Uses plain assignment because this is the first possible line. Any later block
                // must use +=.
                description = $"- {currentTexts.SensSliderTitle}: {currentTexts.GetLocalizedEnumValue(settings.Sens)}\n";
            }

            // Lux
            if (settings.LuxChannel2.HasValue)
            {
                // There are three lux cases. With both channels set, two labelled lines are
                // written. With only channel 2 set, one line labelled Channel2 is written. With
                // only channel 1 set, one unlabelled line is written, for example "- LuxTitle:
                // value".
                if (settings.LuxChannel1.HasValue)
                {
                    description += $"- {currentTexts.LuxSliderTitle}  {currentTexts.Channel1}: {currentTexts.GetLocalizedEnumValue(settings.LuxChannel1)}\n"
                                + $"- {currentTexts.LuxSliderTitle}  {currentTexts.Channel2}: {currentTexts.GetLocalizedEnumValue(settings.LuxChannel2)}\n";
                }
                else
                {
                    description += $"- {currentTexts.LuxSliderTitle}  {currentTexts.Channel2}: {currentTexts.GetLocalizedEnumValue(settings.LuxChannel2)}\n";
                }
            }
            else if (settings.LuxChannel1.HasValue)
            {
                description += $"- {currentTexts.LuxSliderTitle}: {currentTexts.GetLocalizedEnumValue(settings.LuxChannel1)}\n";
            }

            // Time

            if (settings.TimeChannel2.HasValue)
            {
                // Channel 2 having a value is what switches to the two-line form. TimeChannel1 is
                // passed through without its own HasValue check, in this branch and in the
                // single-line one.
                description += $"- {currentTexts.TimeSliderTitle} {currentTexts.Channel1}: {currentTexts.GetLocalizedEnumValue(settings.TimeChannel1)}\n"
                            + $"- {currentTexts.TimeSliderTitle} {currentTexts.Channel2}: {currentTexts.GetLocalizedEnumValue(settings.TimeChannel2)}\n";
            }
            else
            {
                // The single time line is written whether or not TimeChannel1 has a value, so
                // every standard description contains a time entry.
                description += $"- {currentTexts.TimeSliderTitle}: {currentTexts.GetLocalizedEnumValue(settings.TimeChannel1)}\n";
            }

            // Other

            if (settings.Tech.HasValue)
            {
                description += $"- {currentTexts.TechnologyPageTitle}: {currentTexts.GetLocalizedEnumValue(settings.Tech)}\n";
            }
            // The pet line appears only when no mode value is set. A value in both shows the mode
            // alone.
            if (settings.Modus.HasValue)
            {
                description += $"- {currentTexts.Mode}: {currentTexts.GetLocalizedEnumValue(settings.Modus)}\n";
            }
            else if (settings.PetCmd.HasValue)
            {
                description += $"- {currentTexts.Pet}: {currentTexts.GetLocalizedEnumValue(settings.PetCmd)}\n";
            }
            if (settings.DetectionLedCmd.HasValue)
            {
                // Shows On only for Command.IndicationOn. Every other command shows Off.
                description += $"- {currentTexts.DetectionLed}: {(settings.DetectionLedCmd.Value == Command.IndicationOn ? currentTexts.On : currentTexts.Off)}\n";
            }
            // Standby, function and eco each add a line only when set. The order of these blocks
            // fixes the order of the lines in the output.
            if (settings.Standby.HasValue)
            {
                description += $"- {currentTexts.Standby}: {currentTexts.GetLocalizedEnumValue(settings.Standby)}\n";
            }
            if (settings.ExtFunction.HasValue)
            {
                description += $"- {currentTexts.Function}: {currentTexts.GetLocalizedEnumValue(settings.ExtFunction)}\n";
            }
            if (settings.EcoSetting.HasValue)
            {
                description += $"- {currentTexts.EcoSetting}: {currentTexts.GetLocalizedEnumValue(settings.EcoSetting)}\n";
            }
            
            // Every appended piece ends in "\n", so the standard text ends with a newline, unlike
            // the comfort forms.
            return description;
        }

        static string ComfortSettingsToLocalizedString(this ComfortSettings settings)
        {
            // Basic presets list a short subset of fields. The full comfort form covers function,
            // relay, zones and night control.
            if (settings.IsBasic)
            {
                return GetBasicString(settings);
            }
            else
            {
                return GetComfortString(settings);
            }
        }

        /// <summary>
        /// Builds the full comfort text in a fixed order. First come function, relay, zones, lux
        /// and minimum illumination. Then the sensor block, the optional daylight and night
        /// sections, the four time lines and finally the optional standby percent line.
        /// </summary>
        static string GetComfortString(ComfortSettings settings)
        {
            // Assigned in both branches below, so it is never null when it is interpolated.
            string sensorDescription;
            // NoChange replaces both the sensor type and its slider lines with one line.
            if (settings.SensType == Talralor.UniversalRemoteControlLibrary.Product.SensType.NoChange)
            {
                sensorDescription = $"- {Localization.Current.SensType}: {Localization.Current.NoChange}\n";
            }
            else
            {
                // Both branches overwrite this null, so the "- " prefix added below always sits in
                // front of real slider text.
                string sensDescription = null;
                // A three-segment sensor shows its A, B and C sliders on one line. Every other
                // type shows only the single slider.
                if (settings.SensType == Talralor.UniversalRemoteControlLibrary.Product.SensType.Sectors)
                {
                    sensDescription = $"{Localization.Current.SensSliderATitle}: {Localization.Current.GetLocalizedEnumValue(settings.SensA)}, " +
                                $"{Localization.Current.SensSliderBTitle}: {Localization.Current.GetLocalizedEnumValue(settings.SensB)}, " +
                                $"{Localization.Current.SensSliderCTitle}: {Localization.Current.GetLocalizedEnumValue(settings.SensC)}";
                }
                else
                {
                    sensDescription = $"{Localization.Current.SensSliderTitle}: {Localization.Current.GetLocalizedEnumValue(settings.SensSingle)}";
                }

                // Gives two lines, the sensor type first and then the slider text. For Sectors
                // this reads "- SensType: value\n- A: x, B: y, C: z\n".
                sensorDescription = $"- {Localization.Current.SensType}: {Localization.Current.GetLocalizedEnumValue(settings.SensType)}\n" +
                                    $"- {sensDescription}\n";
            }

            // Stays null when the value is unset, so the daylight-control line is left out of the
            // result.
            string daylightControlActiveDescription = null;
            if (settings.DaylightControlActive.HasValue)
            {
                // Inside the HasValue check, GetValueOrDefault returns the stored value. Any value
                // other than DaylightControl.Active shows the not-active text.
                var textValue = settings.DaylightControlActive.GetValueOrDefault() == DaylightControl.Active ?
                    Localization.Current.DaylightControlPickerActive : Localization.Current.DaylightControlPickerNotActive;
                daylightControlActiveDescription = $"- {Localization.Current.DaylightControlActive}: {textValue}\n";
            }

            // Left null for every function except Corridor, which removes all three night lines at
            // once.
            string nightControlDescription = null;
            // Night presence, absence and standby-timer lines appear only in Corridor mode.
            if (settings.Function == Mode.Corridor)
            {
                // This is a plain bool, so it always shows On or Off, and never NoChange.
                var standByTimerInNightAbsence = settings.NightAbsenceStandbyTimerOn ? Localization.Current.On : Localization.Current.Off;
                nightControlDescription = $"- {Localization.Current.NightPresenceTitle}: {Localization.Current.GetLocalizedEnumValue(settings.NightPresence)}\n" +
                                          $"- {Localization.Current.NightAbsenceTitle}: {Localization.Current.GetLocalizedEnumValue(settings.NightAbsence)}\n" +
                                          $"- {Localization.Current.StandbyTimerNightAbsenceTitle}: {standByTimerInNightAbsence}\n";
            }

            string minIllumination;
            // A missing value reads as NoChange, not as Off.
            if (settings.MinIllumination.HasValue)
            {
                minIllumination = settings.MinIllumination.Value ? Localization.Current.On : Localization.Current.Off;
            }
            else
            {
                minIllumination = Localization.Current.NoChange;
            }

            // Stays null when unset, which makes the text end after the standby time line with its
            // trailing newline.
            string standbyPercentString = null;
            if (settings.StandbyPercent.HasValue)
            {
                // Has no trailing newline because it comes last in the text.
                standbyPercentString = $"- {Localization.Current.StandbyPercent}: {Localization.Current.GetLocalizedEnumValue(settings.StandbyPercent)}";
            }
            

            // Optional parts are interpolated as they are. A null section adds nothing, while
            // present ones already end with a newline, which keeps the lines separate.
            return $"- {Localization.Current.Function}: {Localization.Current.GetLocalizedEnumValue(settings.Function)}\n" +
                   $"- {Localization.Current.Relay}: {Localization.Current.GetLocalizedEnumValue(settings.Relay)}\n" +
                   $"- {Localization.Current.DaylightZones}: {Localization.Current.GetLocalizedEnumValue(settings.DaylightZones)}\n" +
                   $"- {Localization.Current.DaylightGroup}: {Localization.Current.GetLocalizedEnumValue(settings.DaylightGroup)}\n" +
                   $"- {Localization.Current.Zone3}: {Localization.Current.GetLocalizedEnumValue(settings.Zone3)}\n" +
                   $"- {Localization.Current.Zone4}: {Localization.Current.GetLocalizedEnumValue(settings.Zone4)}\n" +
                   $"- {Localization.Current.Lux}: {Localization.Current.GetLocalizedEnumValue(settings.Lux)}\n" +
                   $"- {Localization.Current.LuxMax}: {Localization.Current.GetLocalizedEnumValue(settings.LuxMax)}\n" +
                   $"- {Localization.Current.MinIllumination}: {minIllumination}\n" +
                   $"{sensorDescription}" +
                   $"{daylightControlActiveDescription}" +
                   $"{nightControlDescription}" +
                   $"- {Localization.Current.TimeLight}: {Localization.Current.GetLocalizedEnumValue(settings.Light)}\n" +
                   $"- {Localization.Current.TimeHVAC}: {Localization.Current.GetLocalizedEnumValue(settings.HVAC)}\n" +
                   $"- {Localization.Current.TimeCutOff}: {Localization.Current.GetLocalizedEnumValue(settings.CutOff)}\n" +
                   $"- {Localization.Current.TimeStandby}: {Localization.Current.GetLocalizedEnumValue(settings.Standby)}\n" +
                   $"{standbyPercentString}";
        }

        /// <summary>
        /// NoChange prints the slider title with NoChange. Every other sensor type prints the
        /// single slider value, even for three-segment sensors.
        /// </summary>
        public static string GetBasicString(ComfortSettings settings)
        {
            // Set in both branches below. In the basic form, both a NoChange sensor type and a
            // real value go under the single slider title.
            string sensorDescription;
            // The full form uses a separate sensor-type line here. The basic form keeps only the
            // slider line, so NoChange is shown as the slider value.
            if (settings.SensType == Talralor.UniversalRemoteControlLibrary.Product.SensType.NoChange)
            {
                sensorDescription = $"- {Localization.Current.SensSliderTitle}: {Localization.Current.NoChange}\n";
            }
            else
            {
                sensorDescription = $"- {Localization.Current.SensSliderTitle}: {Localization.Current.GetLocalizedEnumValue(settings.SensSingle)}\n";
            }

            // The empty start is always overwritten below, with On, Off or NoChange.
            string minIllumination = string.Empty;
            if (settings.MinIllumination.HasValue)
            {
                minIllumination = settings.MinIllumination.Value ? Localization.Current.On : Localization.Current.Off;
            }
            else
            {
                minIllumination = Localization.Current.NoChange;
            }


            // The final standby line has no trailing newline.
            return $"- {Localization.Current.DaylightGroup}: {Localization.Current.GetLocalizedEnumValue(settings.DaylightGroup)}\n" +
                  $"- {Localization.Current.Lux}: {Localization.Current.GetLocalizedEnumValue(settings.Lux)}\n" +
                  $"- {Localization.Current.MinIllumination}: {minIllumination}\n" +
                  $"{sensorDescription}" +
                  $"- {Localization.Current.TimeLight}: {Localization.Current.GetLocalizedEnumValue(settings.Light)}\n" +
                  $"- {Localization.Current.TimeStandby}: {Localization.Current.GetLocalizedEnumValue(settings.Standby)}";
        }
    }

}
