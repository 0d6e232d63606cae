/*
 * Runs a manual data transfer on a background task when the view appears, then reads every row of
 * the export-file table into one text line each and replaces the visible list on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DortaRia.Common.DB.Enums;
using DortaRia.Core.DB;
using DortaRia.Core.DB.Export;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.ViewContracts;

namespace DortaRia.Core.ViewModels;

/// <summary>
/// The data transfer from the main menu: the changes so far go to the server at once (live transfer), then the
/// device's export files (tExportFile) are listed with their state, newest first.
/// </summary>
public class SyncLogViewModel : DortaRiaBaseViewModel, ISyncLogViewModel
{
    public ObservableCollection<string> Entries { get; } = new ObservableCollection<string>();

    public override void ViewAppeared()
    {
        base.ViewAppeared();
        // The transfer and database read run off the UI thread so the view stays responsive.
        Task.Run(() =>
        {
            var db = UI.Resolve<IWorkContext>().DB;
            // Marks data as changed before sending, so the manual send has the latest changes to
            // transfer.
            db.LiveDataSender.DataHasChanged();
            db.LiveDataSender.SendDataManuell();
            var entries = LoadLog(db);
            // Entries is bound to the view, so it is changed only on the UI thread and replaced as
            // a whole.
            UI.RunOnUiThread(() =>
            {
                Entries.Clear();
                foreach (var entry in entries)
                    Entries.Add(entry);
            });
        });
    }

    private static List<string> LoadLog(FahrverkDB db)
    {
        var entries = new List<string>();
        using (var select = DBManageTable.SQLCommandBuilderHelper.GetSelect(db.GetDBConnection()))
        {
            select.SELECT(tExportFile.sessID, tExportFile.version, tExportFile.typ, tExportFile.state, tExportFile.expDate);
            select.ORDERBY(new System.Enum[] { tExportFile.sessID, tExportFile.version }, false, false);
            using (var reader = select.Do())
            {
                while (reader.Read())
                    entries.Add($"{reader.GetDateTime(tExportFile.expDate, DateTime.MinValue):d} {db.GetDeviceID()}_{reader.GetInt32(tExportFile.sessID, 0)}_{reader.GetInt32(tExportFile.version, 0)}_{(DBExport.exportFileTyp)reader.GetByte(tExportFile.typ, 0)} {(ExportFileState)reader.GetInt32(tExportFile.state, 0)}");
            }
        }
        return entries;
    }
}
