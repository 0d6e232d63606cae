/*
 * Writes and updates tExportFile rows. Each row is identified by session, version and file kind,
 * and the insert also stores the current device id. The insert catches, logs and reports any error
 * as false. The state update lets exceptions reach the caller and returns false only when no row
 * matched.
 */
using System;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;

namespace DortaRia.Core.DB.Export
{
    /// <summary>The export files of the sessions and their send state (tExportFile).</summary>
    public class DBExport : DbBase
    {
        /// <summary>Kind of export file (tExportFile.typ).</summary>
        public enum exportFileTyp : byte
        {
            /// <summary>
            /// Stored in tExportFile.typ as its byte value; the update uses the same value to find
            /// the row.
            /// </summary>
            liveFile = 0,
            vollFile = 1
        }

        public DBExport(IDBManager dbManager) : base(dbManager)
        {
        }

        public bool FileExportInsert(int sessId, int version, DateTime expDate, ExportFileState state, exportFileTyp fileTyp)
        {
            try
            {
                using (var insert = CreateInsert(DBTables.tExportFile))
                {
                    insert.Set(tExportFile.deviceID, DeviceId);
                    insert.Set(tExportFile.sessID, sessId);
                    insert.Set(tExportFile.typ, (byte)fileTyp);
                    insert.Set(tExportFile.version, version);
                    insert.Set(tExportFile.state, (int)state);
                    insert.Set(tExportFile.expDate, expDate);
                    insert.SetCurrentDate(tExportFile.changeDate);
                    // True only when exactly one row was inserted.
                    return insert.Run() == 1;
                }
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
        }

        /// <summary>Sets the state of the file; false when there is no such file.</summary>
        public bool FileExportStateUpdate(int sessId, int version, ExportFileState state, exportFileTyp fileTyp)
        {
            using (var update = CreateUpdate(DBTables.tExportFile))
            {
                update.Set(tExportFile.state, (int)state);
                update.SetCurrentDate(tExportFile.changeDate);
                // Rows are found by session, version and kind only. There is no device condition,
                // so every row with these keys gets the new state.
                update.SetCondition(tExportFile.sessID, sessId);
                update.SetCondition(tExportFile.version, version);
                update.SetCondition(tExportFile.typ, (byte)fileTyp);
                // True when at least one row changed.
                return update.Execute() > 0;
            }
        }
    }
}
