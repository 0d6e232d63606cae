/*
 * Exports the device's data to the server as a resumable run of steps. LoadTransferManagement
 * moves an ExportWorkingState forward one step at a time. WriteExportFile gathers the rows to send
 * into a DataSet, zips it and, within one transaction, marks the rows exported. Send hands a file
 * to the PPCC and records the outcome. The tExportFile table ties these together: it supplies the
 * date range and version of the next file and the states ResendOpenFiles picks up. WriteExportFile
 * and ResendOpenFiles must build the zip path the same way, or open files are not found again.
 */
using System.Data;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using ICSharpCode.SharpZipLib.Zip;

namespace DortaRia.Core.DB.Export
{
    /// <summary>An export file of a session: where it lies and how it is sent.</summary>
    public class DBExportFile
    {
        /// <summary>Live transfer: the changes so far during the day; full transfer: at the session's end.</summary>
        public enum SendeModi
        {
            LiveTransfer,
            VollTransfer
        }

        /// <summary>
        /// Holds only what is needed to send a file again and update its tExportFile row: session,
        /// version and type, which together with the device id make up the file name.
        /// </summary>
        public DBExportFile(string path, int sessId, int version, DBExport.exportFileTyp typ)
        {
            Path = path;
            SessID = sessId;
            Version = version;
            Typ = typ;
        }

        public string Path { get; }
        public int SessID { get; }
        public int Version { get; }
        public DBExport.exportFileTyp Typ { get; }
        /// <summary>
        /// The upload uses the file name alone, e.g. "12_5_3_liveFile.zip", not the local folder.
        /// </summary>
        public string FileNameOnServer => System.IO.Path.GetFileName(Path);
    }

    /// <summary>
    /// Sends the device's data to the server: the rows changed since the last export (skz 0) of
    /// every table (skz 0; rows from the server carry none), with the device's rows of its tables without skz
    /// (DeviceTables), are written as one XML data set, zipped with the PPCC's password, recorded in
    /// tExportFile, marked exported and handed to the PPCC for upload; files not sent before go
    /// again first.
    /// </summary>
    public class DBExportManager
    {
        private readonly FahrverkDB _db;

        public DBExportManager(FahrverkDB db)
        {
            _db = db;
        }

        /// <summary>
        /// Both the writing and the resending of files resolve paths under this folder.
        /// </summary>
        private static string ExportFolder => Path.Combine(Config.PathStorageCard, "export");

        /// <summary>Runs the export from the given state on; returns the state reached (readyForReset when all went through).</summary>
        public ExportWorkingState LoadTransferManagement(ExportWorkingState state, decimal kmStand, SessionStatus sessionStatus,
            bool showProgress, DateTime workingDate, DBExportFile.SendeModi mode, bool resendOnly)
        {
            // The steps rely on ExportWorkingState's declared order. Each step runs only while the
            // incoming state is below it, so a caller can pass back the returned state to resume
            // where a run stopped.
            try
            {
                if (state < ExportWorkingState.versionskontrolle)
                {
                    _db.dbImport?.VersManager.PublishVersions();
                    state = ExportWorkingState.versionskontrolle;
                }

                // Files that earlier runs left Zipped or NotSent go before the new file, so their
                // order of arrival on the server follows their versions.
                if (state < ExportWorkingState.nachsendenOK)
                {
                    ResendOpenFiles();
                    state = ExportWorkingState.nachsendenOK;
                }

                // Stays null when resendOnly is set or the run resumes past dbSetFree. The
                // transfer step then only advances the state.
                DBExportFile file = null;
                if (!resendOnly && state < ExportWorkingState.dbSetFree)
                {
                    file = WriteExportFile(mode);
                    state = ExportWorkingState.dbSetFree;
                }

                if (state < ExportWorkingState.transferOK)
                {
                    // A failed upload returns dbSetFree: the rows are already marked and the file
                    // is recorded as NotSent, so a later run that starts below nachsendenOK picks
                    // it up by resending.
                    if (file != null && !Send(file))
                        return state;
                    state = ExportWorkingState.transferOK;
                }

                if (state < ExportWorkingState.updates)
                {
                    // At a session's end the versions are published a second time, after the
                    // upload.
                    if (sessionStatus == SessionStatus.endSession || sessionStatus == SessionStatus.SessIsEnded)
                        _db.dbImport?.VersManager.PublishVersions();
                    state = ExportWorkingState.updates;
                }

                return ExportWorkingState.readyForReset;
            }
            catch (Exception e)
            {
                // Returns the last state reached before the exception, so a resumed run repeats
                // the step that failed.
                Log.Error(e, "state", state.ToString());
                return state;
            }
        }

        /// <summary>
        /// Pairs each table with its column named skz, matched without regard to case. Tables
        /// without such a column are dropped, and those are the ones DeviceTables covers instead.
        /// </summary>
        private static List<(DBTables table, Enum skz)> ExportTables() =>
            Enum.GetValues(typeof(DBTables)).Cast<DBTables>()
                .Select(t => (t, DBHelper.GetColumnEnums(t).FirstOrDefault(c => string.Equals(c.ToString(), "skz", StringComparison.OrdinalIgnoreCase))))
                .Where(t => t.Item2 != null)
                .ToList();

        /// <summary>
        /// The tables without skz that the device writes: a child's rows go with their parent row sent in the same
        /// export (its skz still 0), any other table's rows changed from the last export's date (@from) up to this
        /// one's (@to). The company's data the device only reads is not sent back.
        /// </summary>
        private static readonly XMLExport[] DeviceTables =
        {
            WithParent(DBTables.tSafetyResultPart, DBTables.tSafetyResult, "p.sessID = c.sessID AND p.id = c.resultID"),
            WithParent(DBTables.tAssessmentResultField, DBTables.tAssessmentResult, "p.sessID = c.sessID AND p.id = c.resultID"),
            WithParent(DBTables.tKundeNeu, DBTables.tVerkauf, "p.id = c.verkaufID"),
            WithParent(DBTables.tPaymentDetails, DBTables.tVerkauf, "p.id = c.verkaufID"),
            WithParent(DBTables.tVerkaufEC, DBTables.tVerkauf, "p.id = c.verkaufID"),
            WithParent(DBTables.tVerkauflinieRech, DBTables.tVerkauf, "p.id = c.verkaufID"),
            WithParent(DBTables.tVerkLinieRechLog, DBTables.tVerkLog, "p.verkaufID = c.verkaufID AND p.version = c.version"),
            WithParent(DBTables.tMessdatendetails, DBTables.tMessdaten, "p.sessID = c.sessID AND p.id = c.messdatenID"),
            WithParent(DBTables.tInventurPart, DBTables.tInventur, "p.tourID = c.tourID AND p.id = c.inventurID"),
            WithParent(DBTables.tLadungItem, DBTables.tLadung, "p.sessID = c.sessID AND p.id = c.ladungID"),
            WithParent(DBTables.tBestellInfo, DBTables.tBestellung, "p.tourID = c.tourID AND p.id = c.id"),
            Changed(DBTables.tSignatur, tSignatur.changeDate),
            Changed(DBTables.tCompartmentDipReading, tCompartmentDipReading.changeDate),
            Changed(DBTables.tCompartmentDipReadingDetail, tCompartmentDipReadingDetail.changeDate),
            Changed(DBTables.tTotalizer, tTotalizer.changeDate),
            Changed(DBTables.tTotalizerDetail, tTotalizerDetail.changeDate),
            Changed(DBTables.tDeviceTrailerSetup, tDeviceTrailerSetup.changeDate),
            Changed(DBTables.tPrintLog, tPrintLog.druckDate),
            Changed(DBTables.tKundenInfoLog, tKundenInfoLog.changeDate),
            Changed(DBTables.tZusFeldWert, tZusFeldWert.changeDate),
        };

        /// <summary>
        /// The link condition must use the aliases c (child) and p (parent). For example,
        /// tLadungItem rows go out only while their tLadung row with the same deviceID, sessID and
        /// id is still unexported.
        /// </summary>
        private static XMLExport WithParent(DBTables table, DBTables parent, string link) =>
            new XMLExport(table.ToString(), $"SELECT c.* FROM {table} c WHERE EXISTS (SELECT 1 FROM {parent} p WHERE p.skz = 0 AND p.deviceID = c.deviceID AND {link})");

        private static XMLExport Changed(DBTables table, Enum date) =>
            new XMLExport(table.ToString(), $"SELECT * FROM {table} WHERE {date} >= @from AND {date} < @to");

        /// <summary>Writes the changed rows into a zipped data set, records the file and marks the rows exported.</summary>
        private DBExportFile WriteExportFile(DBExportFile.SendeModi mode)
        {
            var conn = _db.GetDBConnection();
            int sessId = _db.GetSessID();
            // A full transfer writes a vollFile, and every other mode writes a liveFile; the type
            // becomes part of the file name.
            var typ = mode == DBExportFile.SendeModi.VollTransfer ? DBExport.exportFileTyp.vollFile : DBExport.exportFileTyp.liveFile;
            // The export's date in whole seconds, as the rows' dates are stored; a row of this second goes with the next export.
            var exportDate = DateTime.Now;
            // Drops the sub-second ticks: 10:15:30.750 becomes 10:15:30.000.
            exportDate = exportDate.AddTicks(-(exportDate.Ticks % TimeSpan.TicksPerSecond));
            // Reading, zipping and marking share one transaction. If anything throws before
            // Commit, disposing the transaction rolls the skz updates back, so no row is marked
            // without its file.
            using (var transaction = conn.BeginTransaction())
            {
                object fromDate;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // The previous export's date becomes @from; before any export the query gives
                    // an empty string instead of NULL.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tExportFile.expDate}), '') FROM {DBTables.tExportFile}";
                    fromDate = cmd.ExecuteScalar();
                }

                var data = new DataSet("Export");
                // The skz queries come first and the device-table queries after them; all results
                // go into one DataSet named Export.
                foreach (var export in ExportTables().Select(t => new XMLExport(t.table.ToString(), $"SELECT * FROM {t.table} WHERE {t.skz} = 0")).Concat(DeviceTables))
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        cmd.CommandText = export.SQLCommand;
                        // Every query gets both parameters, even those whose SQL does not use
                        // them.
                        cmd.Parameters.Add(DbParameterFactory.Create("@from", fromDate));
                        cmd.Parameters.Add(DbParameterFactory.Create("@to", exportDate));
                        // A table listed in DBTables but absent from this database throws "no such
                        // table" and is skipped without aborting the export.
                        try
                        {
                            var dataTable = new DataTable(export.TableName);
                            using (var reader = cmd.ExecuteReader())
                                dataTable.Load(reader);
                            // Only tables with rows are added. The marking loop below therefore
                            // touches only tables that actually appear in this file.
                            if (dataTable.Rows.Count > 0)
                                data.Tables.Add(dataTable);
                        }
                        catch (Exception e) when (e.Message.Contains("no such table"))
                        {
                        }
                    }
                }

                int version;
                using (var cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    // Versions count per session: if session 5 has versions 1 and 2 recorded, this
                    // gives 3; a session without files starts at 1.
                    cmd.CommandText = $"SELECT IFNULL(MAX({tExportFile.version}), 0) + 1 FROM {DBTables.tExportFile} WHERE {tExportFile.sessID} = @sess";
                    cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                    version = Convert.ToInt32(cmd.ExecuteScalar());
                }

                Directory.CreateDirectory(ExportFolder);
                string path = Path.Combine(ExportFolder, $"{_db.GetDeviceID()}_{sessId}_{version}_{typ}.zip");
                using (var stream = File.Create(path))
                using (var zip = new ZipOutputStream(stream))
                {
                    // Without a ZIP password setting, or without a PPCC, the archive is written
                    // unencrypted.
                    string password = _db.PPCCManage?.Settings?.ZIPPassword;
                    if (!string.IsNullOrEmpty(password))
                        zip.Password = password;
                    // The entry name omits the file type; only the zip name carries it.
                    zip.PutNextEntry(new ZipEntry($"{_db.GetDeviceID()}_{sessId}_{version}.xml") { DateTime = DateTime.Now });
                    // Writing the schema with the data keeps column types readable for whoever
                    // loads the XML.
                    data.WriteXml(zip, XmlWriteMode.WriteSchema);
                    zip.CloseEntry();
                }

                foreach (var (table, skz) in ExportTables().Where(t => data.Tables.Contains(t.table.ToString())))
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        // Sets every row still at skz 0 in the table to 1, so these rows are not
                        // selected by the next export.
                        cmd.CommandText = $"UPDATE {table} SET {skz} = 1 WHERE {skz} = 0";
                        cmd.ExecuteNonQuery();
                    }
                }

                transaction.Commit();
                // The file is recorded as Zipped only after the commit; Send later moves it to
                // Sent or NotSent.
                _db.exportDB.FileExportInsert(sessId, version, exportDate, ExportFileState.Zipped, typ);
                return new DBExportFile(path, sessId, version, typ);
            }
        }

        private bool Send(DBExportFile file)
        {
            // A missing PPCC or a task id of zero or less counts as a failed upload.
            int taskId = _db.PPCCManage?.UploadFile(file.Path, file.FileNameOnServer) ?? 0;
            var state = taskId > 0 ? ExportFileState.Sent : ExportFileState.NotSent;
            _db.exportDB.FileExportStateUpdate(file.SessID, file.Version, state, file.Typ);
            return taskId > 0;
        }

        /// <summary>Files recorded but not handed to the PPCC yet go again, as long as they still lie in the export folder.</summary>
        private void ResendOpenFiles()
        {
            // The files are collected first and sent only after the reader is closed, since Send
            // writes to tExportFile.
            var open = new List<DBExportFile>();
            using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection()))
            {
                select.SELECT(tExportFile.sessID, tExportFile.version, tExportFile.typ, tExportFile.state);
                // Zipped covers files written but never handed over, and NotSent covers files
                // whose upload was refused.
                select.WHERE().IN(tExportFile.state, new[] { (int)ExportFileState.Zipped, (int)ExportFileState.NotSent });
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        int sessId = reader.GetInt32(tExportFile.sessID, 0);
                        int version = reader.GetInt32(tExportFile.version, 0);
                        var typ = (DBExport.exportFileTyp)reader.GetByte(tExportFile.typ, 0);
                        // Must match the name built in WriteExportFile. A recorded file whose zip
                        // is no longer in the folder is skipped and keeps its state.
                        string path = Path.Combine(ExportFolder, $"{_db.GetDeviceID()}_{sessId}_{version}_{typ}.zip");
                        if (File.Exists(path))
                            open.Add(new DBExportFile(path, sessId, version, typ));
                    }
                }
            }

            // Each outcome is stored by Send; files that fail again stay NotSent for the next run.
            open.ForEach(f => Send(f));
        }
    }
}
