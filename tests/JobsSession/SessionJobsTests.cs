/*
 * Drives the app on the device through the drawer's session jobs and then checks what they leave
 * behind. The logout is checked through the zipped data set in the server's upload folder, the
 * inventory through its screen texts, and the saved safety checks through the device's SQLite
 * database. Each test gets a fresh AppOnDevice, which the constructor walks to the tour list and
 * Dispose releases, so no state carries from one test to the next.
 */
using System.Data;
using Android.Widget;
using DortaRia.Common.DB.Enums;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Data.Sqlite;
using Android.App;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsSession;

/// <summary>The driver's session jobs from the main menu on the device: logout with data transfer, inventory, safety checks.</summary>
[Collection("PPCC")]
public sealed class SessionJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public SessionJobsTests() => _app.WalkToTourList();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void Logout_takes_the_mileage_uploads_the_session_data_and_returns_to_the_login()
    {
        PickFromDrawer("Return to login");
        // The mileage field opens an entry dialog whose DF_editText takes the value; btnOk writes
        // it back to the field, and the next check reads it there.
        Tap("etlogoutmileage");
        Type("DF_editText", "12345");
        Tap("btnOk");
        Shown<TextView>("etlogoutmileage", "12345");
        Tap("btnLogout");
        Tap("btnMessageBox1");
        Shown<Button>("btnLogin");
        // Assert.Single fails on no upload or on more than one, so the logout's export must be the
        // only file in the upload folder.
        var export = Assert.Single(Directory.GetFiles(Path.Combine(_app.Server, "upload")));
        Assert.EndsWith("101_1_1_vollFile.zip", export);
        // The export is a password-protected zip whose first entry is XML with its schema;
        // ReadSchema restores typed columns, which the casts to long and double below rely on.
        using var zip = new ZipFile(export) { Password = Config.Password };
        var data = new DataSet();
        data.ReadXml(zip.GetInputStream(zip[0]), XmlReadMode.ReadSchema);
        // Finding the typed mileage in a session GPS row proves it travelled from the logout
        // dialog into the uploaded data.
        Assert.Contains(data.Tables["tGPSInfo"].Rows.Cast<DataRow>(), r => (long)r["typ"] == (int)GPSInfoTyp.Session && (double)r["kmStand"] == 12345);
    }

    [Fact]
    public void The_inventory_lists_the_products_on_board_with_their_total()
    {
        PickFromDrawer("Transfer");
        var inventory = Shown<Android.Views.View>("main_content_frame");
        // The list fills after the view shows, so the condition is awaited rather than asserted at
        // once.
        Until(() => Texts(inventory).Contains("AdBlue 10 l can"), "the products on board are listed");
        var total = Shown<Android.Views.View>("inventoryHeaderInfo");
        Until(() => Texts(total).Contains("11000"), "the litres on board are summed up");
        // Each product row gives three texts, so starting at the first product and keeping every
        // third text yields the product names in display order.
        Assert.Equal(new[] { "Diesel fuel", "Heating oil, low sulphur", "AdBlue 10 l can" },
            Texts(inventory).SkipWhile(t => t != "Diesel fuel").Where((_, i) => i % 3 == 0).Take(3));
    }

    [Fact]
    public void The_stock_reconciliation_is_refused_while_a_sale_is_not_finished()
    {
        // Opening the first tour's first order and booking a line leaves a sale unfinished, which
        // this test needs before it asks for the reconciliation.
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Until(() => Shown<Android.Views.View>("btnOrderProductPlay").Enabled, "the line is booked");
        PickFromDrawer("Transfer");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        Tap("btnMessageBox1");
        // No dialog left and the inventory still on top show that the reconciliation was refused
        // and did not start.
        Until(() => AppHost.TopDialog == null && AppHost.TopActivity is DortaRia.Droid.Views.InventoryView, "the inventory stays");
    }

    [Fact]
    public void The_vehicle_inspection_from_the_inventory_menu_is_answered_and_saved()
    {
        PickFromDrawer("Transfer");
        Menu("action_dot");
        Menu("inventory_vehicleInspection");
        var items = Shown<ListView>("lvSafetyCheck");
        Until(() => items.ChildCount == 2, "the vehicle's check items are listed");
        // Play stays disabled until the items are answered.
        Assert.False(Shown<Button>("btnSafetyCheckPlay").Enabled);
        Assert.True(AppHost.PickRow(items, 0));
        Assert.True(AppHost.PickRow(items, 1));
        Assert.True(AppHost.PickRow(items, 1));
        // The first row is tapped once and the second twice, and the screen must then show one
        // green and one red answer.
        Until(() => AndroidDevice.Device.Screen() is var s && s.Contains("@drawable/safetycheck_green") && s.Contains("@drawable/safetycheck_red"), "the rows show their answers, Yes and No");
        Tap("btnSafetyCheckPlay");

        // The mandatory second item answered No: the warning lists it and the check stays open.
        var failed = Shown<ListView>("lvFailedSafetyCheckItems");
        Assert.Equal(new[] { "Hoses and couplings tight" }, Texts(failed));
        Tap("btnBack");
        // Tapping the second item once more changes its answer, so this time Play saves the check.
        Assert.True(AppHost.PickRow(Shown<ListView>("lvSafetyCheck"), 1));
        Tap("btnSafetyCheckPlay");

        Shown<Android.Views.View>("inventoryHeaderInfo");
        // lagerverk.dll is the device's database, opened here as SQLite.
        using var db = new SqliteConnection($"Data Source={Path.Combine(_app.Folder, "device", "external", "lagerverk.dll")}");
        db.Open();
        using var query = db.CreateCommand();
        // Only parts in state 1 are joined, grouped per result, so the first row reads the group,
        // the extID and how many parts ended in that state.
        query.CommandText = "SELECT r.groupID, r.extID, COUNT(*) FROM tSafetyResult r JOIN tSafetyResultPart p ON p.resultID = r.id AND p.state = 1 GROUP BY r.id";
        using var row = query.ExecuteReader();
        Assert.True(row.Read());
        // Both items count after the second one was changed, hence 2 for the check saved with
        // extID 11.
        Assert.Equal(((int)SafetyGroup.VehicleInspection, 11, 2), (row.GetInt32(0), row.GetInt32(1), row.GetInt32(2)));
    }

    [Fact]
    public void With_a_trailer_attached_the_vehicle_inspection_is_saved_and_ends_on_the_inventory()
    {
        Menu("action_dot");
        Menu("tourlist_menu_trailer");
        Row("lvVehicles", 1);
        Tap("btnOk");
        using var db = new SqliteConnection($"Data Source={Path.Combine(_app.Folder, "device", "external", "lagerverk.dll")}");
        db.Open();
        using var query = db.CreateCommand();
        query.CommandText = "SELECT COUNT(*) FROM tDeviceTrailerSetup";
        // Polling the count waits until the trailer pick is stored before the inspection starts.
        Until(() => (long)query.ExecuteScalar() == 1, "the trailer is attached");
        PickFromDrawer("Transfer");
        Menu("action_dot");
        Menu("inventory_vehicleInspection");
        Row("lvSafetyCheck", 0);
        Row("lvSafetyCheck", 1);
        Tap("btnSafetyCheckPlay");
        // The trailer has no check items (the company's are truck 11's): no empty check is left open after the truck's.
        Until(() => AppHost.TopActivity is DortaRia.Droid.Views.InventoryView, "back on the inventory");
        // Waiting for idle lets any check started late come up first; if one did, it would replace
        // the inventory and the next assert would fail.
        AppHost.WaitForIdle();
        Assert.IsType<DortaRia.Droid.Views.InventoryView>(AppHost.TopActivity);
        query.CommandText = "SELECT group_concat(extID) FROM tSafetyResult";
        // group_concat over every result gives only 11, so no result was saved for the trailer.
        Assert.Equal("11", query.ExecuteScalar());
    }
}
