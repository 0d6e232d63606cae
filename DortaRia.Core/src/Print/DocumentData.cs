/*
 * Get-only holder that bundles a document's page list with the database, an identifier and a
 * timestamp, all set once by the constructor; the list is stored as passed, not copied.
 */
using DortaRia.Core.DB;
using System.Collections.Generic;
using System;

namespace DortaRia.Core.Print
{
    public class DocumentData
    {
        public List<PageData> PageData { get; }
        public FahrverkDB FvDB { get; }
        public string ID { get; }
        public DateTime TimeStamp { get; }

        public DocumentData(List<PageData> data, FahrverkDB db, string id, DateTime timeStamp)
        {
            this.PageData = data;
            this.FvDB = db;
            this.ID = id;
            this.TimeStamp = timeStamp;
        }
    }
}
