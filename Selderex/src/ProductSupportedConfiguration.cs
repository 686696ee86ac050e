/*
 * Builds the set of configurable settings a product offers, with one item for each setting the
 * product reports as supported, and forwards user edits as a single event. The constructor asks
 * the product for each setting's supported values, initialises the matching item with preferred
 * defaults and registers it in the configurations list. SetCurrentValue, GetInitValues and
 * GetCurrentValues work only on that list, so unsupported settings never appear in their results.
 * Items report changes through ValueChangedByUser, which is relayed to ChangedByUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex
{
    public class ProductSupportedConfiguration
    {
        public ProductSupportedConfigurationItem<LightLevel> LightLevelChannel1 { get; set; }
        public ProductSupportedConfigurationItem<LightLevel> LightLevelChannel2 { get; set; }

        public ProductSupportedConfigurationItem<Sensitivity> SensitivityA { get; set; }
        public ProductSupportedConfigurationItem<Sensitivity> SensitivityB { get; set; }
        public ProductSupportedConfigurationItem<Sensitivity> SensitivityC { get; set; }

        public ProductSupportedConfigurationItem<Percentage> NightPresence { get; set; }
        public ProductSupportedConfigurationItem<Percentage> NightAbsence { get; set; }

        public ProductSupportedConfigurationItem<Time> TimeChannel1 { get; set; }
        public ProductSupportedConfigurationItem<Time> TimeChannel2 { get; set; }

        public ProductSupportedConfigurationItem<Time> Hvac { get; set; }
        public ProductSupportedConfigurationItem<Time> CutOff { get; set; }
        public ProductSupportedConfigurationItem<Time> Standby { get; set; }
        public ProductSupportedConfigurationItem<Percentage> StandbyPercent { get; set; }

        public Technology Technology { get; set; }
        public Mode Mode { get; set; }

        public bool NightAbsenceStandbyTimerActive { get; set; }

        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even when nothing has
        /// subscribed.
        /// </summary>
        public event Action<object> ChangedByUser = e => { };
        /// <summary>
        /// Holds only the items whose feature the product supports, in constructor order. That
        /// order sets the order of the arrays returned by GetInitValues and GetCurrentValues.
        /// </summary>
        private List<IProductSupportedConfigurationItem> configurations;

        public ProductSupportedConfiguration(IProduct product)
        {
            LightLevelChannel1 = new ProductSupportedConfigurationItem<LightLevel>();
            SensitivityA = new ProductSupportedConfigurationItem<Sensitivity>();
            SensitivityB = new ProductSupportedConfigurationItem<Sensitivity>();
            SensitivityC = new ProductSupportedConfigurationItem<Sensitivity>();
            NightPresence = new ProductSupportedConfigurationItem<Percentage>();
            NightAbsence = new ProductSupportedConfigurationItem<Percentage>();
            TimeChannel1 = new ProductSupportedConfigurationItem<Time>();
            TimeChannel2 = new ProductSupportedConfigurationItem<Time>();
            Hvac = new ProductSupportedConfigurationItem<Time>();
            CutOff = new ProductSupportedConfigurationItem<Time>();
            Standby = new ProductSupportedConfigurationItem<Time>();
            StandbyPercent = new ProductSupportedConfigurationItem<Percentage>();
            configurations = new List<IProductSupportedConfigurationItem>();

            // Subscriptions are made for every item before support is checked, so even an
            // unregistered item raises ChangedByUser if its SetCurrentValue is called with byUser
            // true.
            LightLevelChannel1.ValueChangedByUser += OnChangedByUser;
            SensitivityA.ValueChangedByUser += OnChangedByUser;
            SensitivityB.ValueChangedByUser += OnChangedByUser;
            SensitivityC.ValueChangedByUser += OnChangedByUser;
            NightPresence.ValueChangedByUser += OnChangedByUser;
            NightAbsence.ValueChangedByUser += OnChangedByUser;
            TimeChannel1.ValueChangedByUser += OnChangedByUser;
            TimeChannel2.ValueChangedByUser += OnChangedByUser;
            Hvac.ValueChangedByUser += OnChangedByUser;
            CutOff.ValueChangedByUser += OnChangedByUser;
            Standby.ValueChangedByUser += OnChangedByUser;
            StandbyPercent.ValueChangedByUser += OnChangedByUser;
            if (product.IsLightLevelSupported)
            {
                product.SupportedLightLevel(out var lightLevels);
                // Init picks the first listed default the product supports, and otherwise the last
                // supported value; here NetDay is the only candidate.
                LightLevelChannel1.Init(lightLevels, new[] { LightLevel.NetDay });
                configurations.Add(LightLevelChannel1);
            }

            if (product.IsSensitivitySupported)
            {
                product.SupportedSensitivity(out var sensitivityValues);
                // The three sensitivity items share one supported list and the same default.
                SensitivityA.Init(sensitivityValues, new[] {Sensitivity.Sens3});
                SensitivityB.Init(sensitivityValues, new[] {Sensitivity.Sens3});
                SensitivityC.Init(sensitivityValues, new[] {Sensitivity.Sens3});
                configurations.Add(SensitivityA);
                configurations.Add(SensitivityB);
                configurations.Add(SensitivityC);
            }

            if (product.IsTimeSupported)
            {
                product.SupportedTime(out var times);
                // Default order matters: T5min is chosen if supported, else T30min, else the last
                // time the product lists.
                TimeChannel1.Init(times,
                    new[] { Time.T5min, Time.T30min });
                configurations.Add(TimeChannel1);
            }

            // The second time channel depends on the channel count rather than IsTimeSupported,
            // and it reuses the same SupportedTime list as the first channel.
            if (product.TimeChannels > 1)
            {
                product.SupportedTime(out var times);
                TimeChannel2.Init(times,
                    new[] {Time.T5min, Time.T30min});
                configurations.Add(TimeChannel2);
            }

            if (product.IsHvacTimeSupported)
            {
                product.SupportedHvacTime(out var times);
                Hvac.Init(times,
                    new[] { Time.TOn, Time.T30min});
                configurations.Add(Hvac);
            }

            if (product.IsCutOffSupported)
            {
                product.SupportedCutOff(out var times);
                CutOff.Init(times,
                    new[] { Time.CutOffNightDownload, Time.T30min });
                configurations.Add(CutOff);
            }

            if (product.IsStandbyTimeSupported)
            {
                product.SupportedStandbyTime(out var times);
                Standby.Init(times,
                    new[] { Time.TOn, Time.T30min });
                configurations.Add(Standby);
            }

            if (product.IsStandbyPercentSupported)
            {
                product.SupportedStandbyPercent(out var percentageValues);
                StandbyPercent.Init(percentageValues,
                    new[] { Percentage.Nld });
                configurations.Add(StandbyPercent);
            }

            if (product.IsNightPresenceSupported)
            {
                product.SupportedNightPresence(out var percentageValues);
                // Percent0 is the only candidate. It is used only if the supported list contains it.
                NightPresence.Init(percentageValues, new[] { Percentage.Percent0 });
                configurations.Add(NightPresence);
            }

            if (product.IsNightAbsenceSupported)
            {
                product.SupportedNightAbsence(out var percentageValues);
                NightAbsence.Init(percentageValues, new[] { Percentage.Percent0 });
                configurations.Add(NightAbsence);
            }
        }

        void OnChangedByUser(object sender)
        {
            ChangedByUser(sender);
        }

        /// <summary>
        /// Matches items by their value type rather than by setting, so one call updates every
        /// registered item of that type. A Time value sets TimeChannel1, TimeChannel2, Hvac, CutOff
        /// and Standby alike, and a Sensitivity value sets A, B and C. Each updated item raises
        /// ChangedByUser once, because the update is flagged as made by the user.
        /// </summary>
        public void SetCurrentValue(Type type, object obj)
        {
            foreach (IProductSupportedConfigurationItem i in configurations.Where(
                x => x.GetConfigType().Equals(type))
            )
            {
                i.SetCurrentValue(obj, true);
            }
        }

        public Tuple<Type, object[]>[] GetInitValues()
        {
            // Each tuple pairs an item's value type with its supported values boxed as objects.
            // Several entries can share a type, so callers must use position to tell them apart.
            return configurations.Select(arg => arg.GetSupportedValues()).ToArray();
        }

        public Tuple<Type, object>[] GetCurrentValues()
        {
            // Same order as GetInitValues, so index i in both arrays refers to the same setting.
            return configurations.Select(arg => arg.GetCurrentValue()).ToArray();
        }
    }
}
