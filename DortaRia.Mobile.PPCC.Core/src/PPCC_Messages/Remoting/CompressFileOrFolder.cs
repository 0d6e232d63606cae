/*
 * Compress command: a target zip path, a password, and entries that each map a file or folder path
 * to a zip entry name.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Remoting
{
    public class CompressFileOrFolder : IPpccCmd
    {
        public string ZipFilePath { get; set; }
        public string Password { get; set; }
        public CompressZipEntry[] ZipEntries { get; set; }
    }

    public class CompressZipEntry
    {
        public string ZipEntryName { get; set; }
        public string FileOrFolderPath { get; set; }
    }
}
