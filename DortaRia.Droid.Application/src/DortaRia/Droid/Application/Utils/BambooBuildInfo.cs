using System.IO;

namespace DortaRia.Droid.Application.Utils
{
    /// <summary>
    /// When this build was made: the time the app assembly was written.
    /// </summary>
    public static class BambooBuildInfo
    {
        public static string BuildDate => File.GetLastWriteTime(typeof(BambooBuildInfo).Assembly.Location).ToString("yyyy-MM-dd HH:mm");
    }
}
