/*
 * Holds file names and search patterns shared by device data transfer code. Most names join a
 * prefix, a date-time format item and an extension. The FileFormat constants are composite format
 * strings for string.Format, while the Search constants use "*" as a file-name wildcard.
 */
namespace DortaRia.Common.DeviceDataUpdate
{
    public static class FileNameDefinitions
    {
        /// <summary>
        /// A composite format item, so every constant containing it must be formatted with a
        /// DateTime at argument 0.
        /// </summary>
        public const string Format_DateTime = "{0:yyMMdd-HHmmss}";
        public const string Extension_Xml = ".xml";
        public const string Extension_Zip = ".zip";
        public const string Extension_Tmp = ".tmp";
        public const string Extension_Dat = ".dat";
        public const string Extension_Gps = ".gps";
        public const string Extension_Io = ".io";
        public const string Extension_Trigger = ".trigger";
        public const string Extension_GpsPart = ".gpsPart";
        public const string Extension_MunexUploadOk = ".ok";
        public const string Extension_MunexUploadNotOk = ".nok";
        public const string Prefix_RequestUpdate = "Version-";
        public const string Prefix_ResponseUpdate = "DeviceUpdate-";
        public const string Prefix_DownloadTemp = "Download-";
        public const string Prefix_UploadTemp = "upFile-";
        public const string Prefix_GpsData = "Gps-";
        public const string Prefix_EventData = "Event-";
        public const string Prefix_Zip = "upload";

        /// <summary>
        /// Formatting with a DateTime gives "Version-" followed by the yyMMdd-HHmmss stamp and
        /// ".zip".
        /// </summary>
        public const string FileFormat_RequestUpdate_Zip = Prefix_RequestUpdate + Format_DateTime + Extension_Zip;
        public const string FileFormat_RequestUpdate_Xml = Prefix_RequestUpdate + Format_DateTime + Extension_Xml;
        public const string FileFormat_ResponseUpdate = Prefix_ResponseUpdate + Format_DateTime + Extension_Zip;
        public const string FileFormat_DownloadTemp = Prefix_DownloadTemp + Format_DateTime + Extension_Tmp;
        public const string FileFormat_UploadTemp = Prefix_UploadTemp + Format_DateTime + Extension_Tmp;
        public const string FileFormat_GpsPart = Prefix_GpsData + Format_DateTime + Extension_GpsPart;
        /// <summary>
        /// Argument 1 is padded to three digits, so 7 becomes "007" before the ".dat" extension.
        /// </summary>
        public const string FileFormat_EventData = Prefix_EventData + Format_DateTime +"-{1:000}"+ Extension_Dat;

        /// <summary>
        /// Matches any name produced by FileFormat_ResponseUpdate.
        /// </summary>
        public const string SearchForLocalUpdate = Prefix_ResponseUpdate + "*" + Extension_Zip;
        public const string FileNameVersionXML = "version.xml";
        public const string NewUpdateReadyTriggerFile = "update" + Extension_Dat;

        /// <summary>
        /// Matches Gps- files ending in .dat. The .gpsPart files made by FileFormat_GpsPart are
        /// matched by the next pattern instead.
        /// </summary>
        public const string SearchForFilesGps = Prefix_GpsData + "*" + Extension_Dat;
        public const string SearchForFilesGpsPart = Prefix_GpsData + "*" + Extension_GpsPart;
        public const string SearchOldFileName = "uploadGps-*.*";
    }
}
