/*
 * Stores one GpsDistanceFactor as XML in km.dat, inside a Gps folder under the configured settings
 * path. Every method resolves that path afresh, and doing so creates the folder if it is missing.
 * Save first writes to a temporary sibling file and only then replaces the destination, so a
 * failed serialization leaves the previous file untouched. Save logs its errors instead of
 * throwing them. Load deserializes the file and falls back to a default instance, writing that
 * default only when no file exists.
 */
namespace DortaRia.Mobile.Ppcc.Core.GPSDevice
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using DortaRia.Common.MobileLogging;
    using DortaRia.Mobile.Ppcc.Core.Configuration;

    public static class GpsDistanceFileHelper
    {
        private const string KmCorrectionFile = "km.dat";
        private const string ExtensionTemp = ".tmp";
        private const string LogPath = "Gps";

        /// <summary>
        /// Built once and shared by Save and Load, because constructing an XmlSerializer is costly.
        /// </summary>
        private static readonly XmlSerializer SerializerGpsDistanceFactor = new XmlSerializer(typeof(GpsDistanceFactor));

        public static void Save(GpsDistanceFactor gpsDistanceFactor)
        {
            try
            {
                var filePathDest = GetFilePath();
                // For example, the temporary path is .../Gps/km.dat.tmp.
                var filePathTemp = filePathDest + ExtensionTemp;
                if (File.Exists(filePathTemp))
                {
                    File.Delete(filePathTemp);
                }

                using (var fileStreamTemp = File.Open(filePathTemp, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    SerializerGpsDistanceFactor.Serialize(fileStreamTemp, gpsDistanceFactor);
                }

                // File.Move throws when the destination already exists, so the old file is removed
                // first.
                if (File.Exists(filePathDest))
                {
                    File.Delete(filePathDest);
                }

                File.Move(filePathTemp, filePathDest);
            }
            catch (Exception exc)
            {
                // Any failure is swallowed here, so callers cannot tell whether the save
                // succeeded.
                Log.Error(exc, "KMDistanceCorrection: saving error");
            }
        }

        public static GpsDistanceFactor Load()
        {
            GpsDistanceFactor ret = null;

            var filePath = GetFilePath();
            if (File.Exists(filePath))
            {
                try
                {
                    using (var fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        ret = (GpsDistanceFactor)SerializerGpsDistanceFactor.Deserialize(fileStream);
                    }
                }
                catch (Exception exc)
                {
                    Log.Error(exc, "KMDistanceCorrection: loading error");
                }
            }

            // Reached when the file is missing, unreadable or deserializes to null; the default is
            // written only when no file exists, so an unreadable one is not lost. Load never returns null.
            if (ret == null)
            {
                ret = new GpsDistanceFactor();
                if (!File.Exists(filePath))
                {
                    Save(ret);
                }
            }

            return ret;
        }

        public static bool FileExists()
        {
            return File.Exists(GetFilePath());
        }

        public static void DeleteFile()
        {
            // File.Delete does nothing when the file is absent.
            File.Delete(GetFilePath());
        }

        /// <summary>
        /// Creates the Gps folder as a side effect, so even FileExists can create it.
        /// </summary>
        private static string GetFilePath()
        {
            string programsPath = Path.Combine(Config.SettingsPathDefault, LogPath);
            if (!Directory.Exists(programsPath))
            {
                Directory.CreateDirectory(programsPath);
            }

            return Path.Combine(programsPath, KmCorrectionFile);
        }
    }
}
