/*
 * Converts between LocalizationLanguage values and their English display names, two-letter codes
 * and three-letter codes through three fixed lookup tables. Any enum value missing from a table,
 * such as System, falls back to the English entry, and a code string that matches no two-letter
 * entry maps back to English.
 */
using System.Collections.Generic;
using System.Linq;

namespace Selderex.Data
{
    public static class LanguageExtensions
    {
        /// <summary>
        /// Two-letter codes; FindIso639 searches this table's values in reverse.
        /// </summary>
        private static readonly Dictionary<LocalizationLanguage, string> iso639_1 = new Dictionary<LocalizationLanguage, string>()
        {
            { LocalizationLanguage.English, "en" },
            { LocalizationLanguage.German, "de" },
            { LocalizationLanguage.French, "fr" },
            { LocalizationLanguage.Italian, "it" },
            { LocalizationLanguage.Polish, "pl" }
        };

        private static readonly Dictionary<LocalizationLanguage, string> iso639_2 = new Dictionary<LocalizationLanguage, string>()
        {
            { LocalizationLanguage.English, "eng" },
            { LocalizationLanguage.German, "ger" },
            { LocalizationLanguage.French, "fre" },
            { LocalizationLanguage.Italian, "ita" },
            { LocalizationLanguage.Polish, "pol" }
        };

        private static Dictionary<LocalizationLanguage, string> langNames = new Dictionary<LocalizationLanguage, string>()
        {
            { LocalizationLanguage.English, "English" },
            { LocalizationLanguage.German, "German" },
            { LocalizationLanguage.French, "French" },
            { LocalizationLanguage.Italian, "Italian" },
            { LocalizationLanguage.Polish, "Polish" }
        };

        /// <summary>
        /// Lookup with fallback, e.g. System is not a key, so this returns "English".
        /// </summary>
        public static string GetName(LocalizationLanguage lang)
        {
            if (!langNames.ContainsKey(lang))
                return langNames[LocalizationLanguage.English];
            return langNames[lang];
        }

        public static string GetIso639(LocalizationLanguage lang)
        {
            if (!iso639_1.ContainsKey(lang))
                return iso639_1[LocalizationLanguage.English];
            return iso639_1[lang];
        }

        public static string GetIso639_2(LocalizationLanguage lang)
        {
            if (!iso639_2.ContainsKey(lang))
                return iso639_2[LocalizationLanguage.English];
            return iso639_2[lang];
        }

        /// <summary>
        /// Matching is ordinal and case-sensitive, so "de" gives German but "DE" or null gives
        /// English; FirstOrDefault cannot miss after the ContainsValue check.
        /// </summary>
        public static LocalizationLanguage FindIso639(this string lang)
        {
            if (!iso639_1.ContainsValue(lang))
                return LocalizationLanguage.English;
            return iso639_1.FirstOrDefault(x => x.Value == lang).Key;
        }
    }
}
