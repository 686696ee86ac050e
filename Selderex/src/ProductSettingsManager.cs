/*
 * Stores product settings as JSON files in the platform documents folder. Each saved settings
 * object gets a fresh GUID-named file, and a shared index file records each GUID with its product
 * type so lists can be filtered by type. The in-memory index is read at construction, then
 * appended to or pruned by save and delete and written back whole. The list loaders reread the
 * index from disk, replace the in-memory copy, and then read each listed file. Preferences are
 * kept apart: one file per product type, overwritten on save and replaced by defaults when it
 * cannot be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talralor.UniversalRemoteControlLibrary.Product;
using Newtonsoft.Json;

namespace Selderex
{
    public class ProductSettingsManager
    {
        /// <summary>
        /// Index file name, used by the constructor, SaveSettingsGuidList and both list loaders.
        /// </summary>
        const string SettingsGuidListFilename = "settings_guid_list.json";
        const string JsonExt = ".json";
        /// <summary>
        /// A preference path is this prefix, then the enum's name, then JsonExt, with no separator
        /// in between.
        /// </summary>
        const string PreferenceFileName = "product_preferences";

        readonly string documentPath = FileManager.GetPlatformDocumentsPath();
        /// <summary>
        /// In-memory copy of the index. It starts as the stored index and is replaced whenever a
        /// list is loaded.
        /// </summary>
        private List<GuidProductType > settingsGuidList;

        /// <summary>
        /// One index entry pairs a settings GUID, kept as a string, with its product type.
        /// StringEnumConverter writes the type by enum name rather than by number.
        /// </summary>
        private class GuidProductType
        {
            public string Guid { get; set; }
            [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
            public ProductType ProductType { get; set; }

            /// <summary>
            /// The parameterless constructor lets Json.NET create entries when reading the index.
            /// </summary>
            public GuidProductType()
            {
            }
            public GuidProductType(string guid, ProductType productType)
            {
                Guid = guid;
                ProductType = productType;
            }
            public GuidProductType(SettingsBase settings) : this(settings.Guid.ToString(), settings.ProductType)
            {
            }
        }

        /// <summary>
        /// Starts with an empty index when the file is absent. An unreadable or malformed index
        /// file throws out of the constructor.
        /// </summary>
        public ProductSettingsManager()
        {
            var guidCollectionFullPath = Path.Combine(documentPath, SettingsGuidListFilename);
            settingsGuidList = File.Exists(guidCollectionFullPath)
                ? JsonConvert.DeserializeObject<List<GuidProductType>>(File.ReadAllText(guidCollectionFullPath))
                : new List<GuidProductType>();
        }

        /// <summary>
        /// A new GUID is assigned on every call, so saving the same object twice creates two files
        /// and two index entries. Unused settings are reset to defaults before serializing.
        /// </summary>
        public void SaveSettings(SettingsBase settings)
        {
            settings.OverrideUnusedSettingsWithDefault();
            settings.Guid = Guid.NewGuid();
            settingsGuidList.Add(new GuidProductType(settings));

            // The file name is the GUID string plus ".json", the same form the loaders rebuild
            // from index entries.
            var groupFullPath = Path.Combine(documentPath, settings.Guid.ToString() + JsonExt);
            try
            {
                var jsonStr = JsonConvert.SerializeObject(settings);
                File.WriteAllText(groupFullPath, jsonStr);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Failed to save comfort settings with name: {settings.Name}. Exception: {e.Message}");
                // Rolls back the entry added above, so a failed write leaves no index entry
                // pointing to a missing file. The index is still written afterwards.
                settingsGuidList.RemoveAll((s) => s.Guid.Equals(settings.Guid.ToString()));
            }
            
            SaveSettingsGuidList();
        }

        /// <summary>
        /// Overwrites the whole index file from memory. Failures are only logged, so the stored
        /// index can lag behind the in-memory one.
        /// </summary>
        void SaveSettingsGuidList()
        {
            var guidCollectionFullPath = Path.Combine(documentPath, SettingsGuidListFilename);
            try
            {
                var jsonStr = JsonConvert.SerializeObject(settingsGuidList);
                File.WriteAllText(guidCollectionFullPath, jsonStr);
            }
            catch
            {
                Console.WriteLine("Failed to save settings list");
            }
        }

        /// <summary>
        /// Removes the settings file and every index entry with a matching GUID. The index entries
        /// are removed even when the file deletion failed.
        /// </summary>
        public void DeleteSettings(SettingsBase settings)
        {
            var groupFullPath = Path.Combine(documentPath, settings.Guid.ToString() + JsonExt);
            try
            {
                File.Delete(groupFullPath);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Failed to delete basic settings with name: {settings.Name}. Exception: {e.Message}");
            }
            
            settingsGuidList.RemoveAll((s) => s.Guid.Equals(settings.Guid.ToString()));

            SaveSettingsGuidList();
        }

        /// <summary>
        /// Only FileNotFoundException is handled here, and other read or parse errors propagate.
        /// The default settings for the type are always inserted first, so the result is never
        /// empty; without an index it holds only that default.
        /// </summary>
        public List<ComfortSettings> LoadComfortSettingsList(ProductType type)
        {
            List<GuidProductType> productsForType;

            try
            {
                var guidCollectionFullPath = Path.Combine(documentPath, SettingsGuidListFilename);
                var settingsJsonStr = File.ReadAllText(guidCollectionFullPath);
                // Replaces the in-memory index, discarding any unsaved differences from it.
                settingsGuidList = JsonConvert.DeserializeObject<List<GuidProductType>>(settingsJsonStr);
                productsForType = settingsGuidList.Where((s) => s.ProductType == type).ToList();
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine($"File not found exception: {ex}");
                return new List<ComfortSettings> { ComfortSettings.GetDefaultSettings(type) };
            }

            var resultSettings = new List<ComfortSettings> ();
            foreach (var product in productsForType)
            {
                var groupFullPath = Path.Combine(documentPath, product.Guid + JsonExt);
                try
                {
                    var jsonStr = File.ReadAllText(groupFullPath);
                    resultSettings.Add(JsonConvert.DeserializeObject<ComfortSettings >(jsonStr));
                }
                catch (Exception)
                {
                    // Deletes a settings file that cannot be read or parsed. Its index entry is
                    // kept, so later loads hit a missing file and skip it again.
                    File.Delete(groupFullPath);
                }
            }

            resultSettings.Insert(0, ComfortSettings.GetDefaultSettings(type));
            return resultSettings;
        }

        /// <summary>
        /// Works like LoadComfortSettingsList, but with no default entry, so a missing index yields
        /// an empty list.
        /// </summary>
        public List<StandardSettings> LoadStandardSettingsList(ProductType type)
        {
            List<GuidProductType> productsForType;

            try
            {
                var guidCollectionFullPath = Path.Combine(documentPath, SettingsGuidListFilename);
                var settingsJsonStr = File.ReadAllText(guidCollectionFullPath);
                settingsGuidList = JsonConvert.DeserializeObject<List<GuidProductType>>(settingsJsonStr);
                productsForType = settingsGuidList.Where((s) => s.ProductType == type).ToList();
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine($"File not found exception: {ex}");
                return new List<StandardSettings> ();
            }

            var resultSettings = new List<StandardSettings>();
            foreach (var product in productsForType)
            {
                var groupFullPath = Path.Combine(documentPath, product.Guid + JsonExt);
                try
                {
                    var jsonStr = File.ReadAllText(groupFullPath);
                    resultSettings.Add(JsonConvert.DeserializeObject<StandardSettings>(jsonStr));
                }
                catch (Exception)
                {
                    File.Delete(groupFullPath);
                }
            }
            return resultSettings;
        }


        /// <summary>
        /// Any failure, such as a missing file or bad JSON, returns default standard settings
        /// stamped with the requested product type.
        /// </summary>
        public StandardSettings LoadStandardPreference(ProductType type)
        {
            try
            {
                var preferencesFullPath = Path.Combine(documentPath, PreferenceFileName + type + JsonExt);
                var fileContent = File.ReadAllText(preferencesFullPath);
                return JsonConvert.DeserializeObject<StandardSettings>(fileContent);
            }
            catch 
            {
                var preference = StandardSettings.GetDefaultSettings();
                preference.ProductType = type;
                return preference;
            }
        }

        /// <summary>
        /// Reads the same per-type file as LoadStandardPreference, since both build the path from
        /// PreferenceFileName and the type alone.
        /// </summary>
        public ComfortSettings LoadComfortPreference(ProductType type)
        {
            try
            {
                var preferencesFullPath = Path.Combine(documentPath, PreferenceFileName + type + JsonExt);
                var fileContent = File.ReadAllText(preferencesFullPath);
                return JsonConvert.DeserializeObject<ComfortSettings>(fileContent);
            }
            catch
            {
                var preference = ComfortSettings.GetDefaultSettings(type);
                preference.ProductType = type;
                return preference;
            }
        }

        /// <summary>
        /// The path depends only on ProductType, so a comfort preference and a standard preference
        /// for the same type overwrite each other's file.
        /// </summary>
        public void SavePreference(SettingsBase settings)
        {
            try
            {
                settings.OverrideUnusedSettingsWithDefault();
                var preferencesFullPath = Path.Combine(documentPath, PreferenceFileName + settings.ProductType + JsonExt);
                var jsonStr = JsonConvert.SerializeObject(settings);
                File.WriteAllText(preferencesFullPath, jsonStr);
            }
            catch (Exception e)
            {
                Console.WriteLine($"Failed to save settings. Exception: {e.Message}");
            }
        }

    }
}
