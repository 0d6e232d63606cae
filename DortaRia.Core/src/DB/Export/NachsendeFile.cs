/*
 * Reconciles rows from an imported export-file table with the full-export files on the local files
 * path. Nachsenden reads the package's DataSet and rebuilds each file's expected path. It deletes
 * or confirms each file according to its stored state, writes the new state through the export
 * database, and drives an optional progress bar. NachsendeFile is a separate value holder for one
 * transfer file, whose only mutable part is a one-way flag.
 */
using System;
using System.Data;
using System.IO;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Utils;
using Dortaria.TextMessage;
using DortaRia.Core.DB.Update;
using DortaRia.Core.Utils.Helper;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Common.DB;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.ViewContracts;
using System.Diagnostics.CodeAnalysis;
using DortaRia.Common.Extensions;

namespace DortaRia.Core.DB.Export
{
    public class NachsendeFile
    {
        /// <summary>
        /// Set only by AddToTransferList and never cleared again.
        /// </summary>
        private bool addToTransferList;
        private string filename;
        private string triggerStart;
        private int sessID;
        private int version;
        private DBExport.exportFileTyp exportTyp;
        private ExportFileState oldState;
        public NachsendeFile(string aFilename, string aTriggerStr, int aSessID, int aVersion, DBExport.exportFileTyp aExportTyp,
            ExportFileState aOldState)
        {
            filename = aFilename;
            sessID = aSessID;
            version = aVersion;
            exportTyp = aExportTyp;
            oldState = aOldState;
            triggerStart = aTriggerStr;
        }
        public string tranferFile
        {
            get { return filename; }
        }
        public string TriggerStart
        {
            get
            {
                return triggerStart;
            }
        }
        public int SessID
        {
            get { return sessID; }
        }
        public int Version
        {
            get { return version; }
        }
        public DBExport.exportFileTyp ExportTyp
        {
            get { return exportTyp; }
        }
        public ExportFileState OldState
        {
            get { return oldState; }
        }
        public bool AddedToTransferList
        {
            get { return addToTransferList; }
        }

        public void AddToTransferList()
        {
            addToTransferList = true;
        }
    }

    public class Nachsenden
    {
        private const string ExtensionDll = ".dll";
        private IImportStatusDialog importView;
        private IImportExportDB lvDB;
        private int taskIndex;
        private int taskCount;
        private DortaRia.Core.ViewContracts.IProgressBar pbActive;
        private ImportPackage impPackage;
        /// <summary>
        /// The import view is optional. Its progress bar is captured once here, so every later
        /// progress step is skipped when no view is given.
        /// </summary>
        public Nachsenden(IImportExportDB aLvDB, IImportStatusDialog aImportView, ImportPackage impPackage
            , int taskIndex, int taskCount)
        {
            lvDB = aLvDB;
            this.impPackage = impPackage;
            this.taskIndex = taskIndex;
            this.taskCount = taskCount;
            importView = aImportView;
            if (importView != null)
            {
                pbActive = importView.Progress;
            }
        }
        /// <summary>
        /// Only posts the status text for this task's index and count; all data work happens in
        /// ReadData.
        /// </summary>
        public void Start()
        {
            if (importView != null)
            {
                importView.SetStatusText(taskIndex, taskCount, TextMsgNg.DatenWerdenKontrolliert);
            }
        }

        public void ReadData()
        {
            string pathSource = FvApplication.GetFilesPath();
            DataSet data = this.impPackage.ReadDS();
            if (data != null)
            {
                if (data.Tables.Contains(DBTables.tExportFile.ToString()))
                {
                    DataTable table = data.Tables[DBTables.tExportFile.ToString()];
                    if (table.Rows.Count > 0)
                    {
                        if (pbActive != null)
                        {
                            pbActive.Maximum = table.Rows.Count;
                            pbActive.Minimum = 0;
                            pbActive.Value = 0;
                        }
                        // Resolved once before the loop; its DeviceID goes into every rebuilt file
                        // name.
                        KfzDeviceInfo devInfo = FvRegistry.Resolve<KfzDeviceInfo>();

                        // Every full-export file name is built from this base name, and the ".dll"
                        // extension is appended afterwards.
                        string compressName = "compress.zip";
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            // Each value is unboxed to its exact type before the enum cast. The
                            // state and typ columns must therefore hold bytes, and version and
                            // sessID must hold ints; any other column type throws
                            // InvalidCastException.
                            ExportFileState oldExpState = (ExportFileState)(byte)table.Rows[i]["state"];
                            int tranfVersion = (int)table.Rows[i]["version"];
                            int sessID = (int)table.Rows[i]["sessID"];
                            DBExport.exportFileTyp fileTyp = (DBExport.exportFileTyp)(byte)table.Rows[i]["typ"];
                            DateTime expDate = (DateTime)table.Rows[i]["expDate"];
                            string transferFile = null;
                            // Only full-export rows get a file path. Any other type is logged and
                            // then skipped by the null check below, though it still advances the
                            // progress bar.
                            if (fileTyp == DBExport.exportFileTyp.vollFile)
                            {
                                transferFile = Path.Combine(pathSource, FileHelper.InsertDateTimeToFileName(devInfo.DeviceID, compressName, sessID, tranfVersion, expDate) + ExtensionDll);
                            }
                            else
                            {
                                DortaRia.Common.MobileLogging.Log.ErrorSwitchIncomplete(fileTyp, this, "ReadData");
                            }
                            if (transferFile != null)
                            {

                                switch (oldExpState)
                                {
                                    // For files never sent, the local copy is removed and the
                                    // state becomes nichtGesendetDatenGeloescht. When the update
                                    // reports false, a new row is inserted instead, with state
                                    // FehlerBeimSenden.
                                    case ExportFileState.NichtGesendet:
                                    case ExportFileState.nichtGesendetOhneNachsenden:
                                        if (File.Exists(transferFile))
                                        {
                                            File.Delete(transferFile);
                                        }

                                        if (!this.lvDB.exportDB.FileExportStateUpdate(sessID,
                                            tranfVersion, ExportFileState.nichtGesendetDatenGeloescht, fileTyp))
                                        {
                                            this.lvDB.exportDB.FileExportInsert(sessID,
                                               tranfVersion, expDate, ExportFileState.FehlerBeimSenden, fileTyp);
                                        }
                                        break;
                                    // Sent files are set to Gesendet only if the file is still on
                                    // disk; a missing file leaves the record unchanged. States not
                                    // listed here are left alone.
                                    case ExportFileState.Gesendet:
                                    case ExportFileState.gesendetOhneNachsenden:
                                        if (File.Exists(transferFile))
                                        {
                                            this.lvDB.exportDB.FileExportStateUpdate(sessID,
                                                tranfVersion, ExportFileState.Gesendet, fileTyp);
                                        }
                                        break;
                                }
                            }
                            if (pbActive != null)
                            {
                                pbActive.Value++;
                            }

                        }
                    }
                    else
                    {
                        if (pbActive != null)
                        {
                            pbActive.Maximum = 1;
                            pbActive.Minimum = 0;
                            pbActive.Value = 1;
                        }
                    }
                }

                // Runs whenever a DataSet was read, so the bar always ends full at 1 of 1. This
                // replaces the per-row counts set above, and it also happens when the table is
                // absent.
                if (pbActive != null)
                {
                    pbActive.Maximum = 1;
                    pbActive.Minimum = 0;
                    pbActive.Value = 1;
                }
            }
            else
            {
                // No DataSet was read, so the view's progress is reset rather than filled.
                if (importView != null)
                {
                    importView.ResetProgress();
                }
            }
            // Reached on both paths, but an exception from reading, file deletion or the database
            // calls above skips it.
            this.impPackage.Cleanup();
        }
    }
}
