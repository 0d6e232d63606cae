/*
 * Extract command: a zip path, a password, and entries that each map a zip entry name to the file
 * path it is extracted to.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class ExtractFile : IPpccCmd
    {
        public string ZipFilePath { get; set; }
        public string Password { get; set; }
        public ExtractZipEntry[] ZipEntries { get; set; }
    }

    public class ExtractZipEntry
    {
        public string ZipEntryName { get; set; }
        public string ExtractionFilePath { get; set; }
    }
}
