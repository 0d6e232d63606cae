/*
 * Deletes assessment result rows whose session no longer exists in the session table, but keeps
 * every row that matches one of the last assessment results loaded from AssessmentDb. Cleanup
 * builds one DELETE statement and appends a NOT EXISTS guard for each kept result, binding that
 * result's key values through AddParameter. It then runs the statement on the connection from the
 * given IDBManager. Database errors are logged and not rethrown.
 */
using System.Data;
using System.Collections.Generic;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.Assessment.Data;
using DortaRia.Core.Assessment;
using DortaRia.Common.MobileLogging;

namespace DortaRia.Core.FVDB.Assessment
{
    public class AssessmentResultCleanup
    {
        /// <param name="dbManager">The <see cref="IDBManager"/> for accessing the database</param>
        [LocalizationRequired(false)]
        public static void Cleanup(IDBManager dbManager)
        {
            List<AssessmentResult> assResults = AssessmentDb.LoadLastAssessmentResults();
            // With no last results nothing is deleted, so orphaned rows stay in place until at
            // least one result exists.
            if (assResults.Count == 0)
            {
                return;
            }
            var conn = dbManager.GetDBConnection();
            try
            {
                using (var command = conn.CreateCommand())
                {
                    command.CommandType = CommandType.Text;

                    // Base condition: only rows whose SessId has no matching id in the session
                    // table are candidates for deletion.
                    string cmdString = "DELETE FROM " + DBTables.tAssessmentResult.ToString() +
                        " WHERE SessId NOT IN (SELECT id FROM " + DBTables.tSession.ToString() + ")";

                    // The index makes parameter names unique per result; with two results the
                    // statement binds @deviceId0, @sessId0, @id0 and then @deviceId1, @sessId1,
                    // @id1.
                    int index = 0;
                    foreach (var assResult in assResults)
                    {
                        string deviceParam = "@deviceId" + index;
                        string sessParam = "@sessId" + index;
                        string idParam = "@id" + index;

                        // Each clause spares a candidate row when its DeviceId, SessId and Id all
                        // equal the bound values of this result, so that row survives the delete.
                        cmdString = cmdString + " AND NOT EXISTS (SELECT 1 FROM " + DBTables.tAssessmentResult.ToString() + " AS compareRow WHERE " +
                                    DBTables.tAssessmentResult.ToString() + ".DeviceId=compareRow.DeviceId AND " + DBTables.tAssessmentResult.ToString() + ".SessId=compareRow.SessId AND " +
                                    DBTables.tAssessmentResult.ToString() + ".Id=compareRow.Id AND " + "(compareRow.DeviceId=" + deviceParam +
                                    " AND compareRow.SessId=" + sessParam + " AND compareRow.Id=" + idParam + "))";

                        AddParameter(command, deviceParam, assResult.DeviceID);
                        AddParameter(command, sessParam, assResult.SessID);
                        AddParameter(command, idParam, assResult.Id);
                        index++;
                    }

                    command.CommandText = cmdString;

                    command.ExecuteNonQuery();
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // The error is logged and swallowed, so callers get no signal that the cleanup did
                // not run.
                Log.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Creates a parameter through the command and attaches it under the given name, which must
        /// match a placeholder already written into the command text.
        /// </summary>
        private static void AddParameter(IDbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
