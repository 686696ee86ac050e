/*
 * Static helpers for the Android client. They set up localization from the device language, copy
 * the legal asset into app storage and build a product datasheet URL from the device country and
 * app language. They also read ComfortSettings from JSON at a content URI.
 */
namespace Selderex.Droid
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Android.App;
    using Android.Content;
    using Android.Net;
    using Android.OS;
    using Talralor.UniversalRemoteControlLibrary.Ble;
    using Talralor.UniversalRemoteControlLibrary.Product;
    using Selderex.Data;
    using Selderex.Models.Gateways;
    using CommonServiceLocator;
    using Java.IO;
    using Java.Nio;
    using Newtonsoft.Json;
    using static Android.App.TimePickerDialog;
    using AndroidUri = Android.Net.Uri;

    public static class Utils
    {
        /// <summary>
        /// The first entry, "ch", is the fallback when the device country is not in the list.
        /// </summary>
        private static readonly List<string> AllowedLocales = new List<string> { "ch", "de", "at", "pl" };

        public static void InitializeLocalization()
        {
            var localeLanguage = Java.Util.Locale.Default.Language;
            Localization.Initialize(localeLanguage.FindIso639());
        }

        /// <summary>
        /// Copies the legal file to file system and returns its java File link
        /// </summary>
        public static Java.IO.File CopyLegal(Activity activity, string fileName)
        {
            Java.IO.File file = new Java.IO.File(activity.FilesDir, fileName);
            // The copy runs only when the file is missing, so an existing file is returned as it
            // is.
            if (!file.Exists())
            {
                using (var input = activity.Assets.Open(BuildConst.LegalFileName))
                using (var output = activity.OpenFileOutput(BuildConst.LegalFileName, FileCreationMode.WorldReadable))
                {
                    var buffer = new byte[1024];
                    int length;
                    // Read returns 0 at the end of the asset, which ends the loop.
                    while ((length = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, length);
                    }
                }
            }

            return file;
        }

        private static bool IsExternalStorageWritable()
        {
            var state = Android.OS.Environment.ExternalStorageState;
            return Android.OS.Environment.MediaMounted.Equals(state);
        }

        private static void CopyFromStream(Stream inputStream, Java.IO.OutputStream outputStream)
        {
            // Transfer bytes from in to out
            var buffer = new byte[2048];
            var length = 0;
            while ((length = inputStream.Read(buffer, 0, buffer.Length)) > 0)
            {
                outputStream.Write(buffer, 0, length);
            }
        }

        public static string GetDatasheetUrl(Context context, int productId)
        {
            // The country is lower-cased before the lookup in AllowedLocales.
            var country = context.Resources.Configuration.Locale.Country.ToLower();
            var locale = AllowedLocales.Contains(country) ? country : AllowedLocales[0];

            var language = "";
            // English, French, Italian and Polish each set the host locale as well as the
            // language. Only the default case keeps the locale taken from the device country.
            switch (Localization.CurrentLanguage)
            {
                case LocalizationLanguage.English:
                    language = "en";
                    locale = "de";
                    break;
                case LocalizationLanguage.French:
                case LocalizationLanguage.Italian:
                    language = "fr";
                    locale = "ch";
                    break;
                case LocalizationLanguage.Polish:
                    language = "pl";
                    locale = "pl";
                    break;
                default:
                    language = "www";
                    break;
            }

            if (locale != "ch")
            {
                if (productId == 25380)
                {
                    productId = 25381;
                }
                else if (productId == 25384)
                {
                    productId = 25385;
                }
            }
            var url = $"http://{language}.vendor-{locale}.example/?jtap=t&s={productId}";
            return url;
        }

        public static ComfortSettings GetSettings(Context context, AndroidUri settingsUri)
        {
            ComfortSettings settings = null;
            // The result is null when the URI is null, when no stream is opened, or when opening,
            // reading or JSON parsing throws.
            if (settingsUri != null)
            {
                try
                {
                    using (var stream = context.ContentResolver.OpenInputStream(settingsUri))
                    {
                        if (stream == null)
                        {
                            return null;
                        }
                        using (var reader = new StreamReader(stream))
                        {
                            settings = JsonConvert.DeserializeObject<ComfortSettings>(reader.ReadToEnd());
                        };
                    }
                }
                catch (Exception) { }
            }
            return settings;
        }
    }
}
