/*
 * Pairs a data type and external ID with the version installed for it, and uses -1 to mean nothing
 * is installed.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class DataVersion : IPpccCmdList
    {
        public const int NotInstalledVersionNumber = -1;
        public DataTyp DataTyp;
        public int ExternalID;
        public int InstalledVersion;

        public DataVersion() {}
        public DataVersion(DataTyp dataTyp, int extID, int installedVersion)
        {
            DataTyp = dataTyp;
            ExternalID = extID;
            InstalledVersion = installedVersion;
        }
        /// <summary>
        /// True only when InstalledVersion holds the -1 marker; a default-constructed instance has
        /// 0 and so counts as installed.
        /// </summary>
        public bool NotInstalled => InstalledVersion == NotInstalledVersionNumber;
    }
}
