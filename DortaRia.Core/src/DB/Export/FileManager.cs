/*
 * Holds the fixed file and directory names used by export code and copies a file into a configured
 * FTP directory. Only CopyForFTP has behavior; the constants are internal, so they are visible
 * anywhere in the assembly.
 */
using System.IO;
using DortaRia.Core.Utils.Helper;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.DB.Export
{
    public class FileManager
	{
		internal const string fileNameDevice = "device";
		internal const string fileNameImageUpd = "imgUpdate";
		internal const string fileNameGrundDaten = "grunddaten";
		internal const string fileNameFahrerSVZ = "fahrerSVZ";
		internal const string fileNameService = "Service";
		internal const string fileNameServiceUpdate = "Update";
		internal const string fileNameDeviceFree = "free";
		internal const string fileNameFahrer = "fahrer";
		internal const string fileNameShortMess = "shortMessages";
		internal const string fileNameShortMessUpdate = "smUpdate";
		internal const string fileNameGrundDatenUpdate = "gdUpdate";
		internal const string fileNameGebietsDaten = "File";
        internal const string fileNameGebietsDatenFull = "Gesamt";
        /// <summary>
        /// Several constants here hold the same text, such as "Update" and "Gesamt", so they cannot
        /// serve as unique keys.
        /// </summary>
        internal const string fileNameGebietsDatenUpdate = "Update";
		internal const string fileNameTourDaten = "tourdaten";
        internal const string fileNameTourDatenFull = "Gesamt";
        internal const string fileNameTourDatenUpdate = "Update";
        internal const string fileNameLiveUpdateDaten = "live";
        internal const string fileNameLiveUpdateFull = "Gesamt";
        internal const string fileNameLiveUpdateUpdate = "Update";

        internal const string remoteDefaultDeviceUnknownDir = @"device\unknown";
        internal const string remoteDefaultDeviceFreeDir = @"device\free";
        internal const string remoteDefaultDeviceDir = "device";
        internal const string remoteDefaultFahrerDir = "fahrer";
        internal const string fileNameImage = "image";
		internal const string remoteDefaultGrunddatenDir = "Grunddaten";
		internal const string remoteDefaultGebietDir = "gebiet";

        private readonly string _ftpDir;

        public FileManager(string ftpDir)
        {
            _ftpDir = ftpDir;
        }

        /// <summary>
        /// Keeps only the file name of the source and places it in the FTP directory. For example,
        /// "C:\data\a.zip" with directory "D:\ftp" is copied to "D:\ftp\a.zip", and that target
        /// path is returned. Sources with the same name from different folders map to one target.
        /// Progress reporting is left to FileHelper.Copy.
        /// </summary>
        public string CopyForFTP(string originalFile, IProgressBar progressBar)
		{
		    FileInfo fi = new FileInfo(originalFile);
            string fileOnFTP = Path.Combine(_ftpDir, fi.Name);
            FileHelper.Copy(originalFile, fileOnFTP, progressBar);
            return fileOnFTP;
		}
	}
}
