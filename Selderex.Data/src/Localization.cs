/*
 * Holds the active language: Initialize records the chosen enum value and creates and fills the
 * matching Language table, which callers then read through Current. GetString picks between inline
 * translations by CurrentLanguage instead, so it works without Current being set.
 */
using System;

namespace Selderex.Data
{
    public static class Localization
    {
        public static Language Current { get; private set; }

        public static LocalizationLanguage CurrentLanguage { get; set; }

        /// <summary>
        /// Current must be initialized through this method before use, since the strings exist only
        /// after Init runs on the new instance.
        /// </summary>
        public static void Initialize(LocalizationLanguage locale)
        {
            CurrentLanguage = locale;
            switch (CurrentLanguage)
            {
                // System uses the English table while CurrentLanguage keeps the value System.
                case LocalizationLanguage.System:
                    Current = new EnglishLanguage();
                    break;
                case LocalizationLanguage.English:
                    Current = new EnglishLanguage();
                    break;
                case LocalizationLanguage.German:
                    Current = new GermanLanguage();
                    break;
                case LocalizationLanguage.French:
                    Current = new FrenchLanguage();
                    break;
                case LocalizationLanguage.Italian:
                    Current = new ItalianLanguage();
                    break;
                case LocalizationLanguage.Polish:
                    Current = new PolishLanguage();
                    break;
            }
            Current.Init(true);
        }

        /// <summary>
        /// countryCode must not be null, since ToLower is called on it.
        /// </summary>
        public static ContactInformation GetContactInfo(string countryCode)
        {
            return new ContactInformation(countryCode.ToLower());
        }

        /// <summary>
        /// Selects by CurrentLanguage, so after Initialize(System) the switch finds no case and
        /// returns en, e.g. GetString("Yes", "Ja", ...) gives "Yes".
        /// </summary>
        public static string GetString(string en, string de, string fr, string it, string pl)
        {
            switch (CurrentLanguage)
            {
                case LocalizationLanguage.English:
                    return en;
                case LocalizationLanguage.German:
                    return de;
                case LocalizationLanguage.French:
                    return fr;
                case LocalizationLanguage.Italian:
                    return it;
                case LocalizationLanguage.Polish:
                    return pl;
            }
            return en;
        }
    }
}
