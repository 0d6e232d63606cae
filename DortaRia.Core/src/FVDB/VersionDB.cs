/*
 * Reads and writes rows of the version table, each keyed by type and gebietID and holding a
 * version number and a load date. GetVersionsInfos turns every row into a VersionsInfo.
 * SetVersionsInfo inserts or updates the row for one key. Both methods log errors and return a
 * result instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Update;
using DortaRia.Core.FVDB.DBStructure;
using static DortaRia.Core.FVDB.Helper.DBUtils;

#endregion

namespace DortaRia.Core.FVDB
{
    public class VersionDb : DbBase
    {
        public VersionDb(IDBManager coreDb)
            : base(coreDb)
        {
        }

        public List<VersionsInfo> GetVersionsInfos()
        {
            var infos = new List<VersionsInfo>();
            try
            {
                using (var Select = CreateSelect())
                {
                    Select.SELECT(DBTables.tVersion);
                    using (var reader = Select.Do())
                    {
                        while (reader.Read())
                        {
                            // Null columns fall back to type 1, gebietID and version -1, and the
                            // current time as the load date.
                            var typ = reader.GetInt32(tVersion.typ, 1);
                            var gebietID = reader.GetInt32(tVersion.gebietID, -1);
                            var version = reader.GetInt32(tVersion.version, -1);
                            var loadDate = reader.GetDateTime(tVersion.loadDate, DateTime.Now);
                            var vInfo = new VersionsInfo((VersionTyp) typ, version, loadDate, gebietID);
                            infos.Add(vInfo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is swallowed, so callers receive whatever rows were read before the
                // failure, possibly none.
                Log.Error(ex);
            }
            return infos;
        }

        public bool SetVersionsInfo(VersionsInfo versionsInfo)
        {
            var success = false;
            try
            {
                using (var command = CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    // Checks whether a row exists for this type and ExtID, to choose between
                    // insert and update on the same command.
                    command.CommandText = "Select typ FROM tVersion WHERE typ =" + ((int) versionsInfo.typ) +
                                          " AND gebietID = " + versionsInfo.ExtID;
                    var res = command.ExecuteScalar();
                    // A null scalar means no row matched, so a new row is inserted; otherwise the
                    // existing row's version and date are overwritten.
                    if (res == null)
                        command.CommandText = "INSERT INTO tVersion (typ,gebietID,version,loadDate) VALUES (" +
                                              ((int) versionsInfo.typ) + ","
                                              + versionsInfo.ExtID + "," + versionsInfo.VersionsNr + "," +
                                              DBConvert.GetDBDateStr(versionsInfo.loadDate) + ")";
                    else
                        command.CommandText = "UPDATE tVersion SET  version=" + versionsInfo.VersionsNr +
                                              ", loadDate=" + DBConvert.GetDBDateStr(versionsInfo.loadDate) +
                                              " WHERE typ =" +
                                              ((int) versionsInfo.typ) + " AND gebietID = " + versionsInfo.ExtID;
                    // Counts as success only when exactly one row is affected; an update that
                    // touches several rows for the same key returns false.
                    success = command.ExecuteNonQuery() == 1;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves success false.
                Log.Error(ex);
            }
            return success;
        }
    }
}
