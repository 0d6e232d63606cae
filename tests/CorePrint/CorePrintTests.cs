/*
 * Prints documents through the app's print classes and compares the resulting text character by
 * character. The constructor registers the SQLite factories, a status bar and a thumbnail creator
 * that do nothing, and starts PpccServiceCore. It creates the schema with the device, vehicle,
 * company and driver rows, then registers a WorkContext, sets the active driver and inserts a
 * session under the context's session id. Each test writes its layout lines into tPrinterForm with
 * AddLayout, produces a document and reads its pages back with Pages. Dispose closes the database
 * and stops the service before deleting the folder.
 */
using System.Data;
using System.Text;
using DortaRia.Core;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.ViewContracts.Dialogs;
using DortaRia.Core.Print.DocumentType;
using DortaRia.Core.Work;
using DortaRia.Droid.Sqlite;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Shared;
using MvvmCross;
using MvvmCross.IoC;
using Xunit;
using SafetyGroup = DortaRia.Common.DB.Enums.SafetyGroup;

namespace DortaRia.Tests.CorePrint;

/// <summary>
/// Documents laid out by the app's print code from the layouts of a database the test makes. The
/// device has no printer configured (NoPrinter), so a print is plain text: one line per row, a
/// form feed after each page of a layout with a page length. Texts and fields follow one another;
/// a field takes its width, or the length of its value when it has none.
/// </summary>
[Collection("PPCC")]
public sealed class CorePrintTests : IDisposable
{
    private const int DeviceId = 7;
    private const int DriverId = 11;
    private readonly string mFolder = Directory.CreateTempSubdirectory("coreprint").FullName;
    private readonly PpccServiceCore mService;
    private readonly WorkContext mContext;

    private sealed class StatusBar : IStatusBarNotify
    {
        public void SetStatusText(string text)
        {
        }
    }

    /// <summary>The platform makes thumbnails of photos; no photo is taken here.</summary>
    private sealed class Thumbnails : DortaRia.Core.Utils.Images.IImageThumbnailCreator
    {
        /// <summary>
        /// Always reports that no thumbnail was made.
        /// </summary>
        public bool CreateThumbnail(string pictureFilePath) => false;
    }

    public CorePrintTests()
    {
        Mvx.IoCProvider = new MvxIoCContainer();
        UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
        UI.Register<IDbParameterFactory>(new SqliteParameterFactory());
        UI.Register<IDbMaintenance, SqliteMaintenance>();
        UI.Register<IStatusBarNotify>(new StatusBar());
        UI.Register<DortaRia.Core.Utils.Images.IImageThumbnailCreator>(new Thumbnails());

        mService = new PpccServiceCore(Path.Combine(mFolder, "data"), Path.Combine(mFolder, "server"), Path.Combine(mFolder, "printer"));
        mService.Start();
        string dbPath = new PPCCManager().Settings!.DBPath;
        Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
        DbMaintenance.CreateDatabase(dbPath, null);
        using (var conn = DbConnectionFactory.Create(dbPath, null))
        {
            DBManager.CreateMissingTables(conn);
            Insert(conn, DBTables.tDevice, (tDevice.id, DeviceId), (tDevice.gebietID, 1), (tDevice.firmenID, 1), (tDevice.kfzID, 3),
                (tDevice.verkStart, 100), (tDevice.sessStart, 5));
            Insert(conn, DBTables.tKFZ, (tKFZ.id, 3), (tKFZ.kennz, "W-123"), (tKFZ.kfzNr, "T3"));
            Insert(conn, DBTables.tFirma, (tFirma.id, 1), (tFirma.name, "Oil Company"), (tFirma.kurzbez, "OC"));
            Insert(conn, DBTables.tFahrer, (tFahrer.id, DriverId), (tFahrer.nummer, "11"), (tFahrer.name, "Driver"));
        }

        mContext = new WorkContext();
        UI.Register<IWorkContext>(mContext);
        // The active driver is driver 11, whose name "Driver" appears in the printed checks.
        FvRegistry.Resolve<ActiveDataInfo>().FahrerID = DriverId;
        // The session row takes the id the database hands out, with the same driver, status 0 and
        // SKZ 0, so the results saved below belong to an existing session.
        Insert(mContext.DB.GetDBConnection(), DBTables.tSession, (tSession.deviceID, DeviceId), (tSession.id, mContext.DB.GetSessID()),
            (tSession.fahrerID, DriverId), (tSession.status, 0), (tSession.SKZ, 0));
    }

    public void Dispose()
    {
        mContext.DB.Dispose();
        mContext.DB.PPCCManage?.Stop();
        mService.Stop();
        try { Directory.Delete(mFolder, true); } catch (IOException) { } // the PPCC stand-in may still be writing its logs
    }

    private static void Insert(IDbConnection conn, DBTables table, params (Enum column, object value)[] values)
    {
        using var insert = new SqlInsert(conn, table);
        foreach (var (column, value) in values)
            insert.Set(column, value);
        insert.Run();
    }

    /// <summary>
    /// Writes one tPrinterForm row per layout line, with ids from 1 in the given order; all rows
    /// share company 1 and the document type.
    /// </summary>
    private void AddLayout(BelegTyp belegTyp, params string[] lines)
    {
        for (int i = 0; i < lines.Length; i++)
        {
            Insert(mContext.DB.GetDBConnection(), DBTables.tPrinterForm, (tPrinterForm.id, i + 1), (tPrinterForm.firmenID, 1),
                (tPrinterForm.belegTyp, (int)belegTyp), (tPrinterForm.formatLine, lines[i]), (tPrinterForm.cultureInfo, ""));
        }
    }

    /// <summary>
    /// Each page is a list of byte blocks. The blocks are joined and decoded as Latin-1, giving one
    /// string per page.
    /// </summary>
    private static List<string> Pages(DortaRia.Core.Print.InitPrinter document) =>
        document.GetPrintLogPrintData().Select(page => Encoding.Latin1.GetString(page.SelectMany(block => block).ToArray())).ToList();

    [Fact]
    public void ALogoutCheckPrintsItsItemsWithDriverVehicleAndNote()
    {
        // {0,-16}{1,12} puts the item text left-aligned in 16 columns and its state right-aligned
        // in 12. Lines starting with ? print only when their field has a value.
        AddLayout(BelegTyp.SafetyCheck,
            "[header_first]",
            "Check of {Fahrername}, vehicle {Kennz}",
            "[checklist]",
            "{0,-16}{1,12}",
            "[footer]",
            "?Note: {SafetyCheckInfo}",
            "?Extra: {KfzBez}");
        var conn = mContext.DB.GetDBConnection();
        Insert(conn, DBTables.tSafetyCheckTxt, (tSafetyCheckTxt.firmenID, 1), (tSafetyCheckTxt.id, 1),
            (tSafetyCheckTxt.groupID, (int)SafetyGroup.Logout), (tSafetyCheckTxt.text, "Fire extinguisher present"), (tSafetyCheckTxt.state, false));
        Insert(conn, DBTables.tSafetyCheckTxt, (tSafetyCheckTxt.firmenID, 1), (tSafetyCheckTxt.id, 2),
            (tSafetyCheckTxt.groupID, (int)SafetyGroup.Logout), (tSafetyCheckTxt.text, "Lights"), (tSafetyCheckTxt.state, true));
        // These are the driver's answers: item 1 checked, and the mandatory item 2 left unchecked.
        var values = new List<SafetyCheckValue>
        {
            new(1, "Fire extinguisher present", SafetyState.egal, SafetyGroup.Logout) { Checked = true },
            new(2, "Lights", SafetyState.mussEnter, SafetyGroup.Logout) { Checked = false },
        };
        // Saves the logout check with the note "left rear lamp"; the returned session and result
        // ids select it for the document.
        var saved = mContext.DB.SafetyResult.SaveSafetyResultLogout(new Firma(1, "Oil Company", "OC"), "left rear lamp", values, null);

        var document = new SafetyCheck(mContext);
        document.LoadData(DeviceId, saved.SessID, saved.ResultID);
        document.GeneratePrint("");

        // The item text wraps in its 16 columns; a failed mandatory item is "Defect (!)"; the
        // vehicle has no name, so its line is left out.
        Assert.Equal(PrintPrinted.printed, document.Printed);
        // "Fire extinguisher present" is 25 characters: the first 16 fill the column, "Ok" is
        // padded by 10 spaces to 12, and "r present" wraps onto the next line. "Lights" is padded
        // to 16, and "Defect (!)" (10 characters) gets 2 spaces.
        Assert.Equal(
            "Check of Driver, vehicle W-123\r\n" +
            "Fire extinguishe          Ok\r\n" +
            "r present\r\n" +
            "Lights            Defect (!)\r\n" +
            "Note: left rear lamp\r\n",
            Pages(document).Single());
        // Printing also writes exactly one .lst file into the out folder beside the database.
        Assert.Single(Directory.GetFiles(Path.Combine(Path.GetDirectoryName(mContext.DB.dbLagerverkPath)!, "out"), "*.lst"));
    }

    /// <summary>The driver's answer to the message box.</summary>
    private sealed class Answer : IMessageBoxDialog
    {
        /// <summary>
        /// The answer ShowDialog returns, which a test changes between calls.
        /// </summary>
        public DialogResult Result;
        /// <summary>
        /// Keeps the message of the last box shown; it stays null when no question was asked.
        /// </summary>
        public string? Message;
        public void SetContent(string title, string message, MessageBoxButtons buttons, string? button1Text = null, string? button2Text = null) => Message = message;
        public DialogResult ShowDialog() => Result;
        public void Dispose()
        {
        }
    }

    [Fact]
    public void ALogoutCheckPrintsByItselfOnlyWithUncheckedItemsOrElseWhenTheDriverWantsIt()
    {
        // A short layout is enough here, because only the number of prints is counted.
        AddLayout(BelegTyp.SafetyCheck, "[header_first]", "Check of {Fahrername}", "[checklist]", "{0,-16}{1,12}");
        var conn = mContext.DB.GetDBConnection();
        Insert(conn, DBTables.tSafetyCheckTxt, (tSafetyCheckTxt.firmenID, 1), (tSafetyCheckTxt.id, 1),
            (tSafetyCheckTxt.groupID, (int)SafetyGroup.Logout), (tSafetyCheckTxt.text, "Lights"), (tSafetyCheckTxt.state, true));
        var values = new List<SafetyCheckValue> { new(1, "Lights", SafetyState.mussEnter, SafetyGroup.Logout) { Checked = true } };
        var saved = mContext.DB.SafetyResult.SaveSafetyResultLogout(new Firma(1, "Oil Company", "OC"), null, values, null);
        var controller = new DortaRia.Core.SafetyCheck.SafetyCheckController { SafetyCheckList = values };
        var answer = new Answer { Result = DialogResult.No };
        UI.Register<IMessageBoxDialog>(answer);
        string outFolder = Path.Combine(Path.GetDirectoryName(mContext.DB.dbLagerverkPath)!, "out");
        // Counts the printed .lst files; the out folder does not exist before the first print, so
        // that case counts as 0.
        int Printed() => Directory.Exists(outFolder) ? Directory.GetFiles(outFolder, "*.lst").Length : 0;
        // Stores the mode as the only tSVZ row, reloads the SVZ values so the database uses it,
        // and runs the print decision. The row is then deleted, so the next call can insert the
        // same id without a duplicate.
        void PrintWhen(PrintLoginLogoutSafetyCheck mode)
        {
            Insert(conn, DBTables.tSVZ, (tSVZ.id, (int)DortaRia.Core.FVDB.SVZ.SvzValues.PrintLoginLogoutSafetyCheck), (tSVZ.value, ((int)mode).ToString()));
            mContext.DB.svz.LoadAllSVZValues();
            DortaRia.Core.Print.PrintProgsHelper.PrintSafetyCheckIfNeeded(saved, controller);
            using var cmd = conn.CreateCommand();
            cmd.CommandText = "DELETE FROM tSVZ";
            cmd.ExecuteNonQuery();
        }

        // All items are checked, so automatic mode prints nothing.
        PrintWhen(PrintLoginLogoutSafetyCheck.AutomaticallyWhenUncheckedItemsExist);
        Assert.Equal(0, Printed());
        values[0].Checked = false;
        // One item is now unchecked, so automatic mode prints without asking.
        PrintWhen(PrintLoginLogoutSafetyCheck.AutomaticallyWhenUncheckedItemsExist);
        Assert.Equal(1, Printed());
        Assert.Null(answer.Message);

        // Asking the driver shows the check-list question, and the answer No leaves the count at
        // 1.
        PrintWhen(PrintLoginLogoutSafetyCheck.AskDriver);
        Assert.Equal(1, Printed());
        Assert.Equal(Dortaria.TextMessage.TextMsgNg.Print_CheckList_Question, answer.Message);
        answer.Result = DialogResult.Yes;
        // The answer Yes prints a second time.
        PrintWhen(PrintLoginLogoutSafetyCheck.AskDriver);
        Assert.Equal(2, Printed());
    }

    [Fact]
    public void AStockTakingRunsOverPagesWithTheHeaderOnEachAndTheTotalAtTheEnd()
    {
        // With a page length of 4, the header and three rows fill page 1, so the table footer
        // moves to page 2 under a repeated header. {pnr,10} right-aligns the page number in 10
        // columns, and the footer's Quantity is the column sum 10 + 5 + 2 = 17.
        AddLayout(BelegTyp.Inventur,
            "pagelength=4",
            "[header_always]",
            "Stock {InvName}{pnr,10}",
            "[table]",
            "{Product,-10}{Quantity,6}",
            "[tablefooter]",
            "Total     {Quantity,6}");
        var table = new DataTable();
        table.Columns.Add("Product", typeof(string));
        table.Columns.Add("Quantity", typeof(decimal));
        table.Rows.Add("Diesel", 10m);
        table.Rows.Add("Petrol", 5m);
        table.Rows.Add("AdBlue", 2m);

        var document = new StockTaking(mContext);
        Assert.True(document.SetLayout(null, BelegTyp.Inventur, 1, ""));
        // The load location's name, Depot, fills {InvName} in the header.
        Assert.True(document.GeneratePrint(table, null, new LoadLocation { ID = 9, FirmenID = 1, Nr = "L9", Name1 = "Depot" }));

        Assert.Equal(new[]
        {
            "Stock Depot         1\r\nDiesel        10\r\nPetrol         5\r\nAdBlue         2\r\n\f",
            "Stock Depot         2\r\nTotal         17\r\n\f",
        }, Pages(document));
    }

    [Fact]
    public void WithoutALayoutNothingIsPrinted()
    {
        var document = new StockTaking(mContext);

        // This test writes no Inventur layout, so SetLayout fails, GeneratePrint refuses, and no
        // pages are produced.
        Assert.False(document.SetLayout(null, BelegTyp.Inventur, 1, ""));
        Assert.False(document.GeneratePrint(new DataTable(), null, default));
        Assert.False(document.HasLayout);
        Assert.Empty(document.GetPrintLogPrintData());
    }
}
