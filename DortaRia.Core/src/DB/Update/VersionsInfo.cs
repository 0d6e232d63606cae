using System;
using DortaRia.Common.DB.Enums;

namespace DortaRia.Core.DB.Update
{
    /// <summary>One loaded data version: its type, area (ExtID), number and load time (a tVersion row).</summary>
    public class VersionsInfo
    {
        public VersionTyp typ { get; }
        public int VersionsNr { get; }
        public DateTime loadDate { get; }
        public int ExtID { get; }

        public VersionsInfo(VersionTyp typ, int versionsNr, DateTime loadDate, int extId)
        {
            this.typ = typ;
            VersionsNr = versionsNr;
            this.loadDate = loadDate;
            ExtID = extId;
        }
    }
}
