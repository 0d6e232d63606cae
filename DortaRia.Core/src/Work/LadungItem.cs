/*
 * Holds one load-item row, keyed by device, session and load IDs, with an article item ID and
 * change date, filled from a SQL reader through ISqlFillable.
 */
using System;
using System.Text;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.Work
{
    public class LadungItem : ISqlFillable
    {
        public int DeviceID { get; set; }
        public int SessID { get; set; }
        public int LadungID { get; set; }
        public string ArtikelItemID { get; set; }
        public DateTime ChangeDate { get; set; }

        #region ISqlFillable

        /// <summary>
        /// Each property is read by its tLadungItem column, passing a fallback per type: an empty
        /// string, DateTime.MinValue or 0.
        /// </summary>
        public void FillData(SQLReader reader)
        {
            this.ArtikelItemID = reader.GetString(tLadungItem.artikelItemID, string.Empty);
            this.ChangeDate = reader.GetDateTime(tLadungItem.changeDate, DateTime.MinValue);
            this.DeviceID = reader.GetInt32(tLadungItem.deviceID, 0);
            this.LadungID = reader.GetInt32(tLadungItem.ladungID, 0);
            this.SessID = reader.GetInt32(tLadungItem.sessID, 0);
        }

        #endregion

    }
}
