/*
 * Describes one data update: type and external ID, the versions it moves from and to, load date,
 * priority, zip path and file name, plus a Processed flag that starts false.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class Update
    {
        public bool Processed;
        
        public DataTyp Typ;
        public int ExternalID;
        public int VersionFrom;
        public int VersionTo;
        public DateTime LoadDate;
        public int Priority;

        public string ZIPFilePath;
        public string FileName;

        public Update()
        {
        }

        public Update(DataTyp typ, int externalID, int versionFrom, int versionTo, DateTime loadDate, int priority,
            string zipFilePath, string fileName)
        {
            Typ = typ;
            ExternalID = externalID;
            VersionFrom = versionFrom;
            VersionTo = versionTo;
            LoadDate = loadDate;
            Priority = priority;
            ZIPFilePath = zipFilePath;
            FileName = fileName;
        }

        /// <summary>
        /// True when VersionFrom is the -1 not-installed marker of DataVersion, meaning the update
        /// starts from no installed version.
        /// </summary>
        public bool IsInitialData => VersionFrom == DataVersion.NotInstalledVersionNumber;
    }
}
