using System;
using Selderex.Data;

namespace Selderex
{
    public static class LocalizationHelper
    {
        public static string GetLocalizedEnumValue(this Language me, Enum en)
        {
            // Looks up a field named type name plus value first, then the bare value name, falling
            // back to the enum text.
            string fieldName = $"{en.GetType().Name}{en}";
            var property = me.GetType().GetField(fieldName);
            if (property == null)
            {
                property = me.GetType().GetField(en.ToString());
                if (property == null)
                {
                    return en.ToString();
                }
            }
            var value = property.GetValue(me);
            if (value == null)
            {
                return en.ToString();
            }
            return value.ToString();
        }
    }
}
