/*
 * Derives the app's file locations from the PPCC default settings path: the two database files,
 * two splash screen files and a files folder. ImagePath is set from outside, and DocumentPath is
 * built on it.
 */
using System.IO;
using PpccConfig = DortaRia.Mobile.Ppcc.Core.Configuration.Config;

namespace DortaRia.Core.Utils
{
    public static class FvApplication
    {
        public static string DbPath
        {
            get { return Path.Combine(GetAppPath(), "lagerverk.dll"); }
        }
        public static string ImageDbPath
        {
            get { return Path.Combine(GetAppPath(), "images.dll"); }
        }

        public static string GetAppPath()
        {
            return PpccConfig.SettingsPathDefault;
        }

        const string SplashScreenFileName = "fahrverkauf.res";
        const string SplashScreenHorizontalFileName = "fahrverkaufHorizontal.res";
        public static string GetSplashScreenPath()
        {
            return Path.Combine(GetAppPath(), SplashScreenFileName);
        }
        public static string GetSplashScreenPathHorizontal()
        {
            return Path.Combine(GetAppPath(), SplashScreenHorizontalFileName);
        }

        public static string GetFilesPath()
        {
            return Path.Combine(GetAppPath(), "files");
        }

        public static string ImagePath { get; set; }

        /// <summary>
        /// Until ImagePath is set it is null, and Path.Combine then throws ArgumentNullException.
        /// </summary>
        public static string DocumentPath => Path.Combine(ImagePath, "Documents");
    }
}
