/*
 * Common settings for every product, serialized with Newtonsoft.Json; ProductType is written as
 * its enum name rather than a number.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace Talralor.UniversalRemoteControlLibrary.Product
{
    public class SettingsBase
    {
        public String Name { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public ProductType ProductType;
        public Guid Guid { get; set; }
        public bool IsBuiltin { get; set; }

        public SettingsBase()
        {
        }

        /// <summary>
        /// Copies the four shared fields from another settings object; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public SettingsBase(SettingsBase settings)
        {
            ProductType = settings.ProductType;
            Name = settings.Name;
            Guid = settings.Guid;
            IsBuiltin = settings.IsBuiltin;
        }

        public virtual void OverrideUnusedSettingsWithDefault()
        {
        }
    }
}
