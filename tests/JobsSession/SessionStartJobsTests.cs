/*
 * Runs the session jobs of login, trailers, safety paper, inventory, messages and data transfer,
 * each test walking its own AppOnDevice to the login or the tour list first. Outcomes are checked
 * on screen, in the device's SQLite database through Query, or in the data sets uploaded to the
 * server through Uploaded. One test edits the server's base data file before the walk so that the
 * app loads the changed setting. The class has no constructor work, so every test starts with its
 * walk, and Dispose releases the app afterwards.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsSession;

/// <summary>
/// Session jobs on the device: the device change at login, the login safety check, trailers, the safety check paper,
/// the inventory's compartments and stock reconciliation, and the data transfer.
/// </summary>
[Collection("PPCC")]
public sealed class SessionStartJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void A_tablet_set_up_as_a_vehicle_registered_to_another_tablet_changes_to_a_free_vehicle()
    {
        // Unlike the other walks this one passes 1, and after the login the device change screen
        // shows HF-102.
        _app.WalkToLogin(1);
        // The current login is kept so that the wait below can tell the restarted app's new login
        // from this one.
        var loginBefore = AppHost.TopActivity;
        Login("Anna Berg", "1111");
        Shown<TextView>("tvChangeDeviceVehicleIdentifier", "HF-102");
        Tap("btnChangeDevice");
        var devices = Shown<ListView>("lvChangeDevices");
        // The list fills asynchronously, so the three rows are awaited before a row is picked.
        Until(() => devices.ChildCount == 3, "the vehicles are listed");
        Assert.True(AppHost.PickRow(devices, 0));
        Tap("btnChangeDeviceDone");
        Tap("btnMessageBox1");
        // The app starts anew as vehicle 101 and ends on a new login.
        Until(() => AppHost.TopActivity is DortaRia.Droid.Views.LoginView login && login != loginBefore && login.IsResumed
            && Texts(AppHost.ScreenRoot).Contains("LabelFahrzeugKennzeichen T1 / HF-101"), "vehicle 101 is set up");
        Login("Anna Berg", "1111");
        var tours = Shown<ViewGroup>("tourlist_list");
        Until(() => tours.ChildCount == 1, "vehicle 101's tour is listed");
    }

    [Fact]
    public void A_trailer_picked_from_the_tour_list_is_attached_to_the_vehicle()
    {
        _app.WalkToTourList();
        Menu("action_dot");
        Menu("tourlist_menu_trailer");
        var trailers = Shown<ListView>("lvVehicles");
        // Row 1 is trailer B; it must show in the selected list before OK stores it.
        Until(() => trailers.ChildCount == 2, "both trailers are offered");
        Assert.True(AppHost.PickRow(trailers, 1));
        Until(() => Texts(Shown<ListView>("lvSelectedVehicles")).Contains("Trailer B"), "the ticked trailer is listed as selected");
        Tap("btnOk");
        Shown<ViewGroup>("tourlist_list");
        // Query joins columns with commas, so 22,1 reads trailer 22 at sequence number 1.
        Until(() => Query("SELECT trailerKfzID, sequenceNo FROM tDeviceTrailerSetup") == "22,1", "trailer B is attached");
    }

    [Fact]
    public void A_trailer_added_beyond_the_most_the_vehicle_may_pull_is_refused()
    {
        // MaxCountOfTrailers (tSVZ 335) 1; the compartments tab's Add trailer lists only the trailers not attached.
        var data = Path.Combine(_app.Server, "data", "Grunddaten_0_1.xml");
        // Replacing the closing tag puts the new row inside the root element; it must be written
        // before WalkToLogin so that the app loads it.
        File.WriteAllText(data, File.ReadAllText(data).Replace("</Grunddaten>", "<tSVZ><id>335</id><value>1</value></tSVZ></Grunddaten>"));
        _app.WalkToLogin();
        LoginKarlWithCashAndMileage("150", "12345");
        Row("lvLoginSafetyCheck", 0);
        Row("lvLoginSafetyCheck", 1);
        Tap("btnLoginCheckPlay");
        Menu("action_dot");
        Menu("tourlist_menu_trailer");
        Row("lvVehicles", 1);
        Tap("btnOk");
        // Also waiting for no dialog ensures the attach has finished before the drawer is opened.
        Until(() => Query("SELECT trailerKfzID FROM tDeviceTrailerSetup") == "22" && AppHost.TopDialog == null, "trailer B is attached");
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_add_trailer");
        Row("lvVehicles", 0);
        // Only the other trailer is left to add, and adding it would go past the limit of one, so
        // the message shows and the table keeps its single row.
        Tap("btnOk");
        Shown<TextView>(Dortaria.TextMessage.TextMsgNg.Compartment_AddTrailer_MaxTrailersAdded);
        Assert.Equal("1", Query("SELECT COUNT(*) FROM tDeviceTrailerSetup"));
    }

    [Fact]
    public void Karl_starts_his_session_with_the_login_check_the_cash_and_the_mileage()
    {
        _app.WalkToLogin();
        LoginKarlWithCashAndMileage("150", "12345");
        Shown<TextView>("tvLoginCheckMileage", "12345");
        var items = Shown<ListView>("lvLoginSafetyCheck");
        Until(() => items.ChildCount == 2, "the login check items are listed");
        Assert.False(Shown<Button>("btnLoginCheckPlay").Enabled);
        Assert.True(AppHost.PickRow(items, 0));
        Assert.True(AppHost.PickRow(items, 1));
        Tap("btnLoginCheckPlay");

        Shown<ViewGroup>("tourlist_list");
        // The cash typed at login is read back as a decimal from the active data resolved from the
        // registry.
        Assert.Equal(150m, DortaRia.Core.FvRegistry.Resolve<DortaRia.Core.FVDB.Helper.ActiveDataInfo>().KassaStand);
        // The joins keep only the result the session row points to; its two parts, ordered by
        // textID, read textID, state and firmenID with commas between columns and semicolons
        // between rows.
        Assert.Equal("3,1,1;4,1,1", Query("SELECT p.textID, p.state, p.firmenID FROM tSafetyResult r JOIN tSafetyResultPart p ON p.resultID = r.id JOIN tSession s ON s.safetyresultID = r.id AND s.id = r.sessID WHERE r.groupID = 1 ORDER BY p.textID"));
        Assert.Equal("12345", Query("SELECT kmStand FROM tGPSInfo WHERE typ = 7"));
    }

    [Fact]
    public void The_safety_check_paper_of_the_vehicle_is_shown_from_the_drawer()
    {
        _app.WalkToTourList();
        PickFromDrawer("Safety Checklist");
        var vehicles = Shown<ListView>("lvSafetyCheckPaper");
        // The single row gives two texts, the vehicle's name and its plate.
        Until(() => vehicles.ChildCount == 1 && Texts(vehicles).SequenceEqual(new[] { "Tanker 1", "HF-101" }), "the vehicle with a paper is listed");
        var paper = Shown<PDFViewAndroid.PDFView>("pdfcomview");
        // FileName may be null until the PDF loads, hence the null-conditional compare with true.
        Until(() => paper.FileName?.EndsWith(Path.Combine("SafetyCheck", "Tanker 1.pdf")) == true && paper.PageCount == 1, "the vehicle's paper is shown");
    }

    [Fact]
    public void The_stock_reconciliation_books_the_counted_quantity_and_the_inventory_shows_it()
    {
        _app.WalkToTourList();
        PickFromDrawer("Transfer");
        var products = Shown<ListView>("lvInventoryProducts");
        // The first three texts of the first product row are its name, its quantity on board and
        // its unit.
        Until(() => Texts(products).Take(3).SequenceEqual(new[] { "Diesel fuel", "8000", "L" }), "each product shows its quantity on board");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        var lines = Shown<ListView>("lvStockReconciliation");
        Until(() => lines.ChildCount == 3, "the products on board are listed");
        // Only the first line's counted field is typed; Diesel drops from 8000 to 7900.5, so the
        // header total must read 10900.5.
        Type("etStockReconciliationCounted", "7900.5");
        Tap("btnStockReconciliationPlay");

        products = Shown<ListView>("lvInventoryProducts");
        Until(() => Texts(products).Take(2).SequenceEqual(new[] { "Diesel fuel", "7900.5" }), "the counted quantity, decimals and all, is on board");
        Until(() => Texts(Shown<Android.Views.View>("inventoryHeaderInfo")).Contains("10900.5"), "the total is summed up again");
    }

    [Fact]
    public void Unloading_all_at_the_stock_reconciliation_leaves_no_fuel_in_the_inventory_total()
    {
        _app.WalkToTourList();
        PickFromDrawer("Transfer");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        Menu("action_dot");
        Menu("stockReconciliation_unloadAll");
        Tap("btnStockReconciliationPlay");
        // An empty product list and a header that no longer shows 11000 together show that unload
        // all emptied the stock.
        Until(() => Shown<ListView>("lvInventoryProducts").ChildCount == 0 && !Texts(Shown<View>("inventoryHeaderInfo")).Contains("11000"), "no litres are on board any more");
    }

    [Fact]
    public void A_message_sent_to_the_office_is_uploaded_at_once()
    {
        _app.WalkToTourList();
        PickFromDrawer("Messages");
        Menu("action_plus");
        Type("etMessageHeading", "Tanker 1");
        Type("etMessageContent", "Pump of compartment 2 is slow.");
        Tap("btnMessageSend");

        // Files without a tShortMessage table yield null and so compare false, so the poll goes on
        // until a file with the message arrives.
        Until(() => Uploaded("liveFile").Any(data => data.Tables["tShortMessage"]?.Rows.Cast<System.Data.DataRow>()
            .Any(r => (string)r["message"] == "Pump of compartment 2 is slow.") == true), "the message is uploaded");
    }

    [Fact]
    public void The_data_transfer_from_the_drawer_uploads_the_changes_and_lists_the_files_sent()
    {
        _app.WalkToTourList();
        PickFromDrawer("Data Transfer");
        var log = Shown<ListView>("lvSyncLog");
        // The sync log must hold a single entry ending in the live file's name and Sent, and the
        // server must hold exactly one live file.
        Until(() => log.ChildCount == 1 && Texts(log).Single().EndsWith("101_1_1_liveFile Sent"), "the live file is listed as sent");
        Assert.Single(Uploaded("liveFile"));
    }

    [Fact]
    public void A_vehicle_inspection_is_uploaded_once_with_its_answers()
    {
        _app.WalkToTourList();
        PickFromDrawer("Transfer");
        Menu("action_dot");
        Menu("inventory_vehicleInspection");
        Row("lvSafetyCheck", 0);
        Row("lvSafetyCheck", 0);
        // The first row is tapped twice and the second once, which the uploaded parts must show as
        // states 0 and 1.
        Row("lvSafetyCheck", 1);
        Tap("btnSafetyCheckPlay");
        Shown<View>("inventoryHeaderInfo");
        AppHost.Back();
        Shown<ViewGroup>("tourlist_list");
        PickFromDrawer("Data Transfer");
        Until(() => Uploaded("liveFile").Any(), "the live file is uploaded");
        Assert.Equal(new[] { 0L, 1L }, Uploaded("liveFile").Single().Tables["tSafetyResultPart"]?.Rows.Cast<System.Data.DataRow>().Select(r => (long)r["state"]));

        AppHost.Back();
        Shown<ViewGroup>("tourlist_list");
        PickFromDrawer("Return to login");
        Tap("btnLogout");
        Tap("btnMessageBox1");
        Shown<Button>("btnLogin");
        // The full file sent at logout has no tSafetyResultPart table, so parts already sent in
        // the live file are not uploaded again.
        Assert.Null(Uploaded("vollFile").Single().Tables["tSafetyResultPart"]);
    }

    [Fact]
    public void A_payment_receipt_is_uploaded_with_its_lines()
    {
        _app.WalkToTourList();
        // The receipt is saved through the office tests' helper; two Backs then lead through the
        // stops to the tour list.
        JobsOffice.OfficeWorkTests.SavePaymentReceipt("50");
        AppHost.Back();
        Shown<View>("tour_list");
        AppHost.Back();
        Shown<ViewGroup>("tourlist_list");
        PickFromDrawer("Data Transfer");
        Until(() => Uploaded("liveFile").Any(), "the live file is uploaded");
        // The receipt's lines read R-7 and an empty text, in row order.
        Assert.Equal(new[] { "R-7", "" }, Uploaded("liveFile").Single().Tables["tVerkauflinie"]?.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Text"]));
    }

    [Fact]
    public void A_closed_tour_is_uploaded_once_with_its_closed_state()
    {
        _app.WalkToTourList();
        var tours = Shown<ViewGroup>("tourlist_list");
        // Swiping the first tour opens a confirmation; the second confirmation, on the screen
        // offering btnTourUndoClose, closes the tour.
        Assert.True(AppHost.Swipe(tours, 0, true));
        Tap("btnMessageBox1");
        Shown<Button>("btnTourUndoClose");
        Tap("btnMessageBox1");
        Until(() => !Texts(tours).Contains("T-0001"), "the closed tour leaves the list");
        PickFromDrawer("Data Transfer");
        Until(() => Uploaded("liveFile").Count() == 2, "the close's and the data transfer's live files are uploaded");
        // The close uploads its own live file and the transfer a second one; across both, only one
        // tTour row may appear, in state 2, and files without the table add nothing through the
        // empty fallback.
        Assert.Equal(new[] { "T-0001,2" }, Uploaded("liveFile").SelectMany(data => data.Tables["tTour"]?.Rows.Cast<System.Data.DataRow>() ?? [])
            .Select(r => $"{r["nr"]},{r["state"]}"));
    }

    /// <summary>
    /// Hands the file kind to the app's Uploaded; every call enumerates afresh, so each poll sees
    /// the files uploaded since.
    /// </summary>
    private IEnumerable<System.Data.DataSet> Uploaded(string kind) => _app.Uploaded(kind);

    /// <summary>
    /// Runs the SQL on the device database and flattens the result, with columns joined by commas
    /// and rows by semicolons; values use the invariant culture, so decimals keep a dot, and no
    /// rows gives an empty string.
    /// </summary>
    private string Query(string sql)
    {
        using var db = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={Path.Combine(_app.Folder, "device", "external", "lagerverk.dll")}");
        db.Open();
        using var query = db.CreateCommand();
        query.CommandText = sql;
        using var row = query.ExecuteReader();
        var rows = new List<string>();
        while (row.Read())
            rows.Add(string.Join(",", Enumerable.Range(0, row.FieldCount).Select(i => Convert.ToString(row.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))));
        return string.Join(";", rows);
    }
}
