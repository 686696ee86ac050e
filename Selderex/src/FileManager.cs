/*
 * Resolves storage folders under the user's Documents folder and builds settings file paths inside
 * them. Each folder getter works out its path on the first call, stores it in a static field and
 * returns the stored value on later calls. GetSettingsPath builds on the temp folder getter.
 */
using System;
using System.IO;
using Environment = System.Environment;

namespace Selderex
{
    static public class FileManager
    {
        /// <summary>
        /// Read once when the class is first used, and every derived folder is combined from it.
        /// </summary>
        private static readonly string myDocumentsPath =
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        private static string documentPath;
        private static string tempPath;
        private static string cachesPath;

        public static string GetPlatformDocumentsPath()
        {
            if (!string.IsNullOrEmpty(documentPath))
                return documentPath;
            else
            {
                documentPath = myDocumentsPath;
                return documentPath;
            }
        }

        private static string GetPlatformTempPath()
        {
            if (!string.IsNullOrEmpty(tempPath))
                return tempPath;
            else
            {
                tempPath = Path.Combine(myDocumentsPath, "tmp");
                return tempPath;
            }
        }

        private static string GetPlatformCachesPath()
        {
            if (!string.IsNullOrEmpty(cachesPath))
                return cachesPath;
            else
            {
                cachesPath = Path.Combine(myDocumentsPath, "cache");
                return cachesPath;
            }
        }

        private static string GenerateFileName(string ext)
        {
            // Format "N" writes the GUID as 32 hex digits with no hyphens, so passing "json" gives
            // those digits followed by ".json".
            return string.Format("{0}.{1}", Guid.NewGuid().ToString("N"), ext);
        }
        
        /// <summary>
        /// Each call returns a path with a new random file name, so a caller that wants the same
        /// file again must keep the returned path.
        /// </summary>
        public static string GetSettingsPath()
        {
            var path = GetPlatformTempPath();
            var fileName = GenerateFileName("json");
            var fullPath = Path.Combine(path, fileName);
            return fullPath;
        }
    }
}
