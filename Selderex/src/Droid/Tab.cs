/*
 * Describes the main screen's four tabs, each with its ordinal, labels and icon resources. Values
 * lists them in ordinal order, so Values[i], pager page i and tab strip position i all refer to
 * the same tab.
 */
using System.Collections.Generic;
using Selderex.Data;

namespace Selderex.Droid
{
    public sealed class Tab
    {
        /// <summary>
        /// The labels are read from Localization.Current once, when the type is first used, so they
        /// do not follow later language changes.
        /// </summary>
        public static Tab Settings = new Tab(3, Localization.Current.TabSettings, null, Resource.Drawable.Settings_A, Resource.Drawable.Settings_Inactive, Resource.Drawable.Settings_Disabled);
        public static Tab Configuration = new Tab(2, Localization.Current.TabConfiguration, null, Resource.Drawable.Configuration_A, Resource.Drawable.Configuration_Inactive, Resource.Drawable.Configuration_Disabled);
        /// <summary>
        /// Installation is the only tab with a separate second label.
        /// </summary>
        public static Tab Installation = new Tab(1, Localization.Current.TabInstallation, Localization.Current.TabPresets, Resource.Drawable.Installation_A, Resource.Drawable.Installation_Inactive, Resource.Drawable.Installation_Disabled);
        public static Tab Command = new Tab(0, Localization.Current.TabCommand, null, Resource.Drawable.Command_A, Resource.Drawable.Command_Inactive, Resource.Drawable.Command_Disabled);

        public static List<Tab> Values = new List<Tab>
        {
            Command, Installation, Configuration, Settings
        };

        public readonly int Ordinal;
        public readonly string TextDali;
        public readonly string TextNotDali;
        public readonly int SelectedResId;
        public readonly int UnselectedResId;
        public readonly int DisabledResId;

        private Tab(int ordinal, string textDali, string textNotDali, int selectedResId, int unselectedResId, int disabledResId)
        {
            Ordinal = ordinal;
            TextDali = textDali;
            // With no second label given, both label fields hold the same text.
            TextNotDali = textNotDali ?? textDali;
            SelectedResId = selectedResId;
            UnselectedResId = unselectedResId;
            DisabledResId = disabledResId;
        }
    }
}
