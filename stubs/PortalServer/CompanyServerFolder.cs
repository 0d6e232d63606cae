// Stands in for the company server's files: fills a company server folder from the small data set in
// stubs/CompanyData (copied beside this program). Each company's PPCC configuration is kept there as readable
// XML (portal/<company>/ppcc.cfg) and packed here into the file the portal hands out (ppcc.cfg.dll), with the
// PPCC's own Config.
using System.IO;
using System.Xml.Serialization;
using DortaRia.Mobile.Ppcc.Core.Configuration;

namespace PortalServer
{
    public static class CompanyServerFolder
    {
        /// <summary>The data set shipped with the stand-ins.</summary>
        public static string DataSet => Path.Combine(System.AppContext.BaseDirectory, "CompanyData");

        /// <summary>Copies the data set's files that the folder lacks and packs each company's configuration.</summary>
        public static void Prepare(string serverFolder)
        {
            foreach (var file in Directory.GetFiles(DataSet, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(serverFolder, Path.GetRelativePath(DataSet, file));
                if (File.Exists(target))
                    continue;
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }

            foreach (var xml in Directory.GetFiles(Path.Combine(serverFolder, "portal"), Config.ConfigFileNameInZip, SearchOption.AllDirectories))
            {
                var packed = Path.Combine(Path.GetDirectoryName(xml), Config.ConfigFileName);
                if (File.Exists(packed) && File.GetLastWriteTimeUtc(packed) >= File.GetLastWriteTimeUtc(xml))
                    continue;
                Settings settings;
                using (var stream = File.OpenRead(xml))
                    settings = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
                Config.SaveSettingsToFile(settings, packed, Config.Password);
            }
        }
    }
}
