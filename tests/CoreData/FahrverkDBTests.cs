using System.Data;
using System.Reflection;
using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBEnum;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.VerkaufPayment;
using DortaRia.Core.Work;
using DortaRia.Core.ViewContracts;
using DortaRia.Core.ViewContracts.Data;
using DortaRia.Droid.Sqlite;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Shared;
using MvvmCross;
using MvvmCross.IoC;
using Xunit;

namespace DortaRia.Tests.CoreData;

/// <summary>
/// The data layer as the view models use it: FahrverkDB opened on a SQLite file made with the
/// app's own table definitions, in the place the PPCC service stand-in names (its DBPath).
/// </summary>
[Collection("PPCC")]
public sealed class FahrverkDBTests : IDisposable
{
    /// <summary>
    /// Used as the device id of the tDevice row and of every device-scoped row below. The raw SQL
    /// in the tests filters by it too.
    /// </summary>
    private const int DeviceId = 7;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder and database and
    /// no rows carry over.
    /// </summary>
    private readonly string mFolder = Directory.CreateTempSubdirectory("coredata").FullName;
    private readonly PpccServiceCore mService;
    private readonly FahrverkDB mDb;

    /// <summary>
    /// FahrverkDB's constructor takes a status notifier; this one drops every text.
    /// </summary>
    private sealed class StatusBar : IStatusBarNotify
    {
        public void SetStatusText(string text)
        {
        }
    }

    public FahrverkDBTests()
    {
        // A new container replaces whatever an earlier test registered. The three database
        // services are registered before the service starts and before CreateDatabase makes the
        // file.
        Mvx.IoCProvider = new MvxIoCContainer();
        UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
        UI.Register<IDbParameterFactory>(new SqliteParameterFactory());
        UI.Register<IDbMaintenance, SqliteMaintenance>();

        // The data, server and printer folders all lie under the test folder, so one delete in
        // Dispose removes them.
        mService = new PpccServiceCore(Path.Combine(mFolder, "data"), Path.Combine(mFolder, "server"), Path.Combine(mFolder, "printer"));
        mService.Start();
        // The path is read only after Start. The file is created there before FahrverkDB is
        // constructed below.
        string dbPath = new PPCCManager().Settings!.DBPath;
        CreateDatabase(dbPath);

        // Opened last, so it finds the seeded tables and rows.
        mDb = new FahrverkDB(new StatusBar());
    }

    public void Dispose()
    {
        // The database is closed before its PPCC manager is stopped, and both before the service,
        // so nothing of the service still holds the file when the folder is deleted.
        mDb.Dispose();
        mDb.PPCCManage?.Stop();
        mService.Stop();
        try { Directory.Delete(mFolder, true); } catch (IOException) { } // the PPCC stand-in may still be writing its logs
    }

    /// <summary>The database the server would send: the app's tables, this device, a driver, a tour with two orders.</summary>
    private static void CreateDatabase(string dbPath)
    {
        // The database's folder is made here rather than assumed to exist.
        Directory.CreateDirectory(Path.GetDirectoryName(dbPath)!);
        // Creates the empty database file. CreateMissingTables then adds the app's tables through
        // the connection opened on it.
        DbMaintenance.CreateDatabase(dbPath, null);
        using var conn = DbConnectionFactory.Create(dbPath, null);
        DBManager.CreateMissingTables(conn);
        // verkStart 100 and sessStart 5 are the starting numbers the tests check: the first
        // session gets id 5, and after sale 100 exists verkStart moves to 101.
        Insert(conn, DBTables.tDevice, (tDevice.id, DeviceId), (tDevice.gebietID, 1), (tDevice.firmenID, 1), (tDevice.kfzID, 3),
            (tDevice.verkStart, 100), (tDevice.sessStart, 5));
        Insert(conn, DBTables.tKFZ, (tKFZ.id, 3), (tKFZ.kennz, "W-123"), (tKFZ.kfzNr, "T3"));
        Insert(conn, DBTables.tFirma, (tFirma.id, 1), (tFirma.name, "Oil Company"), (tFirma.kurzbez, "OC"));
        Insert(conn, DBTables.tFahrer, (tFahrer.id, 11), (tFahrer.nummer, "11"), (tFahrer.name, "Driver"));
        // Tour 50 is open and belongs to this device and company 1. The orders below refer to it.
        Insert(conn, DBTables.tTour, (tTour.deviceID, DeviceId), (tTour.id, 50), (tTour.nr, "T-50"), (tTour.firmenID, 1),
            (tTour.tourDate, new DateTime(2024, 5, 2)), (tTour.tourInfo, "north"), (tTour.state, (byte)TourState.Open));
        foreach (var order in new[] { 1, 2 })
        {
            // The customer id is 20 + order, so order 1 belongs to customer 21 and order 2 to
            // customer 22.
            Insert(conn, DBTables.tBestellung, (tBestellung.deviceID, DeviceId), (tBestellung.tourID, 50), (tBestellung.id, order),
                (tBestellung.firmenID, 1), (tBestellung.kundenID, 20 + order), (tBestellung.kundenPos, 0), (tBestellung.state, (byte)TourState.Open));
        }
    }

    /// <summary>The work context the screens hand the loaders: only its database and parameters are used.</summary>
    public class WorkContextStub : DispatchProxy
    {
        /// <summary>
        /// Set after DispatchProxy.Create, because the proxy instance is this class. Loaders reach
        /// the database through the DB getter of the interface.
        /// </summary>
        public FahrverkDB Db;
        /// <summary>
        /// Both dictionaries live as long as the proxy, so values a loader stores in them are there
        /// on its next call.
        /// </summary>
        private readonly Dictionary<ViewParameter, object> mParameters = new();
        private readonly Dictionary<ViewParameterNotSerialized, object> mNotSerialized = new();

        /// <summary>
        /// Every IWorkContext member lands here by its compiled name: a property read arrives as
        /// get_ plus the property name. Any other member returns the default of a value type, for
        /// example false for bool or 0 for int, and null for reference types and void.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "get_DB" => Db,
            "get_ViewParameters" => mParameters,
            "get_ViewParametersNotSerialized" => mNotSerialized,
            _ => method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null,
        };
    }

    /// <summary>
    /// Builds one SqlInsert per row, sets the column/value pairs in the given order, runs it, and
    /// disposes it at the end of the method.
    /// </summary>
    private static void Insert(IDbConnection conn, DBTables table, params (Enum column, object value)[] values)
    {
        using var insert = new SqlInsert(conn, table);
        foreach (var (column, value) in values)
            insert.Set(column, value);
        insert.Run();
    }

    /// <summary>Sale 100 (receipt 4711) of 120 incl. tax with the given number of lines.</summary>
    private static void InsertSale(IDbConnection conn, byte articleCount) =>
        Insert(conn, DBTables.tVerkauf, (tVerkauf.deviceID, DeviceId), (tVerkauf.id, 100), (tVerkauf.sessID, 1), (tVerkauf.Belegnr, 4711),
            (tVerkauf.firmenID, 1), (tVerkauf.kundenID, 21), (tVerkauf.kundenPos, 0), (tVerkauf.abladeID, 0), (tVerkauf.Belegart, (byte)1),
            (tVerkauf.fahrerID, 11), (tVerkauf.Verkaufsdatum, new DateTime(2024, 5, 2, 10, 0, 0)), (tVerkauf.Wertex, 100.0),
            (tVerkauf.Wertmwst, 20.0), (tVerkauf.Wertin, 120.0), (tVerkauf.mwstCount, 1), (tVerkauf.articleCount, articleCount),
            (tVerkauf.DRUCKKZ, true), (tVerkauf.Storno, false), (tVerkauf.SKZ, (byte)0), (tVerkauf.version, 1),
            (tVerkauf.tourverkauf, 50), (tVerkauf.belegTyp, 1));

    [Fact]
    public void LoginDataOfASessionIsSavedAndReadBack()
    {
        // Before any login the session reads as ended.
        Assert.Equal(SessionStatus.SessIsEnded, mDb.Session.getSessionIsStarted());

        // Begins a session with zero cash and returns the id given to it.
        int sessId = mDb.SaveLoginData(SessionStatus.SessIsBeginFound, 0m, new DateTime(2024, 5, 2), "start", 120m, null, null);

        // The first session of the device starts at the server's tDevice.sessStart.
        Assert.Equal(5, sessId);
        Assert.Equal(5, mDb.Session.GetDeviceStartSessId());
        Assert.Equal(SessionStatus.SessIsStarted, mDb.Session.getSessionIsStarted());
        Assert.Equal(sessId, mDb.GetSessID());

        // Ending the session hands back through the out parameter the id of the session it closed,
        // which must be the one just opened.
        mDb.Session.SaveSession(null, SessionStatus.SessIsEnded, 0m, "end", null, false, new DateTime(2024, 5, 2), out int closedId, null);
        Assert.Equal(sessId, closedId);
        Assert.Equal(SessionStatus.SessIsEnded, mDb.Session.getSessionIsStarted());
    }

    [Fact]
    public void ASaleWithItsLinesIsWrittenAndRead()
    {
        // Rows written through this connection are the ones FahrverkDB reads back.
        var conn = mDb.GetDBConnection();
        // articleCount 2 matches the two tVerkauflinie rows written in the loop.
        InsertSale(conn, 2);
        foreach (var (line, quantity) in new[] { (1, 500.0), (2, 20.0) })
        {
            Insert(conn, DBTables.tArtikel, (tArtikel.id, line), (tArtikel.artNr, "A" + line), (tArtikel.bez, "Product " + line), (tArtikel.firmenID, 1));
            Insert(conn, DBTables.tVerkauflinie, (tVerkauflinie.deviceID, DeviceId), (tVerkauflinie.verkaufID, 100),
                (tVerkauflinie.eintrag, line), (tVerkauflinie.artID, line), (tVerkauflinie.Menge, quantity), (tVerkauflinie.Preis, 1.2));
        }

        var receipt = Assert.Single(mDb.Receipt.GetAllReceipts());

        Assert.Equal(100, receipt.SaleID);
        // Belegnr 4711 comes back as the text "4711".
        Assert.Equal("4711", receipt.ReceiptNr);
        Assert.Equal(120m, receipt.TotalPrice_InclTax);
        Assert.Equal(new[] { 500m, 20m }, receipt.Articles.Select(a => a.Quantity));

        // A sale id the device already used is never handed out again.
        Assert.True(mDb.CheckVerkaufIDStart());
        using var cmd = conn.CreateCommand();
        cmd.CommandText = "SELECT verkStart FROM tDevice WHERE id = " + DeviceId;
        // One past sale id 100: the used sale id 100 is passed over from now on.
        Assert.Equal(101, Convert.ToInt32(cmd.ExecuteScalar()));

        // Cancelling it loads the stored sale into the temporary sale and marks it cancelled.
        var tempSale = new VerkaufTable(null);
        // Receipt 4711 and sale id 100 together name the stored sale for the recovery.
        tempSale.SetVerkaufIDs(new VerkaufIDBelegNr(null, BereichsTyp.verkauf, 4711, 100));
        Assert.True(mDb.dbVerkauf.GenerateTempVerkRecovery(tempSale, out var sale));
        Assert.Equal((BelegTyp)1, sale.Belegtyp);
        // The quantities come out in entry order, 500 then 20, as decimals from the Menge column.
        Assert.Equal(new[] { 500m, 20m }, tempSale.Verkauf.Rows.Cast<DataRow>().Select(r => (decimal)r[(int)TONr.Menge]));
        Assert.Equal(new[] { "Product 1", "Product 2" }, tempSale.ArtVerkInfo.Values.Select(i => i.Art.Bezeichnung));
        // After the cancel flag is set, the same single receipt reads back as cancelled.
        mDb.dbVerkauf.SetVerkaufPrintStorno(2, sale.Belegtyp, tempSale.VerkaufIDs, true, VerkaufStornoKZ.old, true, VerkaufDruckKZ.printed, true);
        Assert.True(Assert.Single(mDb.Receipt.GetAllReceipts()).IsStorno);
    }

    [Fact]
    public void AReceiptListThatCannotBeReadIsNotReturnedAsEmpty()
    {
        var conn = mDb.GetDBConnection();
        InsertSale(conn, 0);
        using var cmd = conn.CreateCommand();
        // Overwrites the stored date with text that cannot be parsed as a date.
        cmd.CommandText = "UPDATE tVerkauf SET Verkaufsdatum = 'no date'";
        cmd.ExecuteNonQuery();

        // The parse error reaches the caller as FormatException instead of an empty list.
        Assert.Throws<FormatException>(() => mDb.Receipt.GetAllReceipts());
    }

    [Fact]
    public void ATourIsLoadedWithItsPositionsAndTheirProducts()
    {
        var conn = mDb.GetDBConnection();
        // Product 5 is the only product. Order 2's line below refers to it.
        Insert(conn, DBTables.tArtikel, (tArtikel.id, 5), (tArtikel.artNr, "D5"), (tArtikel.bez, "Diesel"), (tArtikel.kurzBez, "DI"),
            (tArtikel.MengenEinheit, "l"), (tArtikel.liquid, true), (tArtikel.firmenID, 1));
        Insert(conn, DBTables.tTourAufbau, (tTourAufbau.deviceID, DeviceId), (tTourAufbau.tourID, 50), (tTourAufbau.id, 1), (tTourAufbau.state, (byte)1));
        // sortierung is 3 - order, so order 1 gets 2 and order 2 gets 1. The customers inserted in
        // the loop match the orders' customer ids 21 and 22.
        foreach (var order in new[] { 1, 2 })
        {
            Insert(conn, DBTables.tKunde, (tKunde.id, 20 + order), (tKunde.pos, 0), (tKunde.Nr, "K" + order), (tKunde.Name1, "Customer " + order),
                (tKunde.firmenID, 1), (tKunde.adr, "Street " + order), (tKunde.ort, "Town"));
            // The second order comes first in the tour build.
            Insert(conn, DBTables.tTourAufbauPart, (tTourAufbauPart.deviceID, DeviceId), (tTourAufbauPart.tourID, 50), (tTourAufbauPart.aufbauID, 1),
                (tTourAufbauPart.pos, order), (tTourAufbauPart.sortierung, 3 - order), (tTourAufbauPart.extID, order),
                (tTourAufbauPart.typ, (byte)TourAufbauPartTyp.Bestellung), (tTourAufbauPart.gesperrt, false));
        }
        // Only order 2 has a line, 1500 of product 5, so order 1's position has no products.
        Insert(conn, DBTables.tBestellInfo, (tBestellInfo.deviceID, DeviceId), (tBestellInfo.tourID, 50), (tBestellInfo.id, 2), (tBestellInfo.eintrag, 1),
            (tBestellInfo.artikelID, 5), (tBestellInfo.menge, 1500.0), (tBestellInfo.preis, 1.1), (tBestellInfo.proMenge, 1.0));

        var context = DispatchProxy.Create<IWorkContext, WorkContextStub>();
        ((WorkContextStub)(object)context).Db = mDb;
        // Registered as IWorkContext, its declared type, where code resolving that interface finds
        // it.
        UI.Register(context);

        var tour = Assert.Single(DortaRia.Core.MultiplatformClasses.DBLoader.LoadTours(conn, null, null));
        // The tour's stored Open state appears as TourVisualState.NotStarted.
        Assert.Equal((50, "T-50", new DateTime(2024, 5, 2), "north", TourVisualState.NotStarted),
            (tour.Id, tour.Number, tour.TourDate, tour.TourInfo, tour.State));
        Assert.Equal(1, mDb.Tour.GetTourFirma(50));

        var positions = TourPositionsLoader.LoadTourPositions(context, 50, true, true, false);

        // Positions follow sortierung: order 2 (sortierung 1) comes before order 1 (sortierung 2).
        Assert.Equal(new[] { 2, 1 }, positions.Select(p => p.Id));
        var first = positions[0];
        Assert.Equal("Customer 2", first.Name1);
        // adr and ort are joined as "Street 2, Town".
        Assert.Equal("Street 2, Town", first.AddressSingleLine);
        var product = Assert.IsType<ProductOrder>(Assert.Single(first.Products));
        Assert.Equal(("Diesel", 1500m, false), (product.Name, product.PlannedAmount, product.Sold));
        Assert.Empty(positions[1].Products);

        // The positions are kept for the tour until a change clears them.
        Assert.True(mDb.Order.setBestellState(1, 50, TourState.ENDE));
        // Still reads as open: the positions kept from the earlier load are returned and the state
        // change is not seen.
        Assert.False(TourPositionsLoader.LoadTourPositions(context, 50, false, true, false)[1].Closed);
        TourPositionsLoader.ClearLastLoadedTourPositions(context);
        var reloaded = TourPositionsLoader.LoadTourPositions(context, 50, false, true, false);
        // After the clear, the reload reads order 1's new state.
        Assert.True(reloaded[1].Closed);
        // Of the two reloaded positions only one remains visible.
        Assert.Single(TourPositionsLoader.GetVisibleTourPositions(context, reloaded, false));
    }

    [Fact]
    public void NewFieldTemplatesOfTwoTableTypesAreMadeUnderTheirOwnTableType()
    {
        // Two identical new templates that differ only in their table type.
        var fields = new[] { ZusFeldTabTyp.zftOrder, ZusFeldTabTyp.zftOrderDefault }.Select(tabTyp => new AdditionalField(1, 1, 1, 0,
            ZusFeldDatenTyp.Text, false, "Gate code", "4711", ZusFeldStatus.DbModified, ZusFeldErfassungsart.manuell, StoreDataTyp.neueDaten,
            1, 0, 0, 0, 0, null, tabTyp, AdditionalFieldViewLocation.None, AdditionalFieldViewLocation.None)).ToList();

        mDb.AdditionalFields.SaveAdditionalFieldsOrder(fields, 50);

        using var cmd = mDb.GetDBConnection().CreateCommand();
        // Lists the tab types saved for extID2 50 in ascending order, joined by "|".
        cmd.CommandText = "SELECT group_concat(tabTyp, '|') FROM (SELECT tabTyp FROM tZusFeldVorgabe WHERE extID2 = 50 ORDER BY tabTyp)";
        // Each table type appears once, so each template was stored under its own type.
        Assert.Equal($"{(int)ZusFeldTabTyp.zftOrder}|{(int)ZusFeldTabTyp.zftOrderDefault}", cmd.ExecuteScalar());
    }

    [Fact]
    public void AFieldWhoseStoredValueIsGoneIsNotReportedAsSaved()
    {
        // Marked as temporary data of type normaleDaten, with no stored row behind it.
        var field = new AdditionalField(1, 1, 1, 0, ZusFeldDatenTyp.Text, false, "Gate code", "4711", ZusFeldStatus.DbTemp,
            ZusFeldErfassungsart.manuell, StoreDataTyp.normaleDaten, 1, 0, 0, 0, 0, null, ZusFeldTabTyp.zftOrder,
            AdditionalFieldViewLocation.None, AdditionalFieldViewLocation.None);

        // Saving raises InvalidOperationException instead of counting the field as saved.
        Assert.Throws<InvalidOperationException>(() => mDb.AdditionalFields.SaveAdditionalFieldsOrder(new List<AdditionalField> { field }, 50));
    }

    [Fact]
    public void ACustomerFoundByNumberGetsItsOwnNote()
    {
        var conn = mDb.GetDBConnection();
        // The note is keyed by customer id and position, 21 and 0, the same as the customer row.
        Insert(conn, DBTables.tKunde, (tKunde.id, 21), (tKunde.pos, 0), (tKunde.Nr, "K1"), (tKunde.Name1, "Customer 1"), (tKunde.firmenID, 1));
        Insert(conn, DBTables.tKundenInfo, (tKundenInfo.kundenID, 21), (tKundenInfo.kundenPos, 0), (tKundenInfo.info, "Gate code 4711"));

        // Looks the customer up by number "K1", with 0 for id and position.
        var customer = mDb.Customer.getKundenDetails(0, 0, null, "K1");

        Assert.Equal((21, "Gate code 4711"), (customer.ID, customer.ZusatzInfo));
    }
}
