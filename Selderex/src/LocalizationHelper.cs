/*
 * Finds a localized label for an enum value by reflecting over the public fields of a Language
 * object.
 */
using System;
using Selderex.Data;

namespace Selderex
{
    public static class LocalizationHelper
    {
        public static string GetLocalizedEnumValue(this Language language, Enum enumValue)
        {
            // The type name is tried first, then the bare value name. For example, Mode.NoChange
            // looks for "ModeNoChange", then "NoChange". A missing field or a null value returns
            // the enum's own ToString.
            string fieldName = $"{enumValue.GetType().Name}{enumValue}";
            var field = language.GetType().GetField(fieldName);
            if (field == null)
            {
                field = language.GetType().GetField(enumValue.ToString());
                if (field == null)
                {
                    return enumValue.ToString();
                }
            }
            var value = field.GetValue(language);
            if (value == null)
            {
                return enumValue.ToString();
            }
            return value.ToString();
        }
    }
}
