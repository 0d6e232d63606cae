/*
 * Provides small export helpers: a pair of table name and SQL command that sorts by table name, a
 * field container for export settings, and an XML text writer that shortens assembly-qualified
 * Guid type names when writing strings.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.FVDB;
using DortaRia.Core.Utils.Helper;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Common.MobileLogging;
using DortaRia.Common.DB;
using DortaRia.Core.FVDB.DTO;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.DB.DTO;
using System.Data.Common;

namespace DortaRia.Core.DB.Export
{
    public class XMLExport : IComparable
    { 
        private string tableName;
        private string sqlCommand;

        public XMLExport(string newTableName, string newSqlCommand)
        {
            tableName = newTableName;
            sqlCommand = newSqlCommand;
        }

        public string SQLCommand
        {
            get { return sqlCommand; }
        }
        public string TableName
        {
            get { return tableName; }
        }

        /// <summary>
        /// Orders by TableName with culture-sensitive string comparison. Any other object,
        /// including null, makes this instance compare as greater (1). A null TableName throws
        /// here.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is XMLExport)
            {
                return TableName.CompareTo(((XMLExport)obj).TableName);
            }
            return 1;
        }
    }
    /// <summary>
    /// Plain public fields with no logic and no defaults beyond the language's: flags start false,
    /// numbers at zero and dates at DateTime.MinValue until a caller sets them.
    /// </summary>
    public class XMLExportData
    {
        public int sessID;
        public int fahrerID;
        public IDbCommand cmd;
        public IProgressBar progBar;
        public bool exportZeiterfassung;
        public bool exportMessdaten;
        public bool exportVerkauf;
        public bool exportInventur;
        public bool exportLadung;
        public bool exportTour;
        public bool exportGPSInfo;
        public bool exportSession;
        public bool exportSafetyResult;
        public bool exportAssessmentResult;

        public bool exportTourAblauf;
        public bool exportVerkaufBestellung;
        public bool exportTourBeladung;
        public bool exportShortMessage;
        public bool exportWaypointOrSkippedOrder;
        public bool exportCashBalance;
        public bool exportDeviceTrailerSetupLog;
        public bool exportAllocatedStock;
        public bool exportDeliveryAuthorization;
        public bool exportLadungExternalTransfer;

        public int versionsNr;
        public bool FullExport;

        public DateTime ExportDate;
        public DateTime FromDate;
    }
    public class XmlWriterWithFixedGuidRef : XmlTextWriter
    {
        public XmlWriterWithFixedGuidRef(System.IO.Stream w, System.Text.Encoding encoding)
            : base(w, encoding)
        {
        }

        public XmlWriterWithFixedGuidRef(System.IO.TextWriter w)
            : base(w)
        {
        }

        public XmlWriterWithFixedGuidRef(string filename, System.Text.Encoding encoding)
            : base(filename, encoding)
        {
        }

        /// <summary>
        /// Any string starting with "System.Guid," is written as "System.Guid", so an
        /// assembly-qualified name such as "System.Guid, mscorlib" loses its assembly part. Other
        /// text passes through unchanged. A null text throws here, since StartsWith is called on
        /// it.
        /// </summary>
        public override void WriteString(string text)
        {
            base.WriteString(text.StartsWith("System.Guid,") ? "System.Guid" : text);
        }
    }

}
