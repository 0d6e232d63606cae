using Android.App;
using Android.Views;
using Android.Widget;
using DortaRia.Tests.AppStart;
using Xunit;
using DeviceProgram = AndroidDevice.Device;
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
        _app.WalkToLogin(1);
        Type("spDriverNames", "Anna Berg");
        Type("tePassword", "1111");
        Tap("btnLogin");
        Shown<TextView>("tvChangeDeviceVehicleIdentifier", "HF-102");
        Tap("btnChangeDevice");
        var devices = Shown<ListView>("lvChangeDevices");
        Until(() => devices.ChildCount == 2, "the vehicles are listed");
        Assert.True(AppHost.PickRow(devices, 0));
        Tap("btnChangeDeviceDone");
        Tap("btnMessageBox1");
        // The app starts anew as vehicle 101; a login still open from before the change may carry on by itself.
        Until(() => AppHost.ScreenRoot is { } screen && Texts(screen).Any(t => t?.Contains("HF-101") == true)
            && (DeviceProgram.Find("spDriverNames") != null || DeviceProgram.Find("tourlist_list") != null), "vehicle 101 is set up");
        if (DeviceProgram.Find("spDriverNames") != null)
        {
            Type("spDriverNames", "Anna Berg");
            Type("tePassword", "1111");
            Tap("btnLogin");
        }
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
        Until(() => trailers.ChildCount == 2, "both trailers are offered");
        Assert.True(AppHost.PickRow(trailers, 1));
        Tap("btnOk");
        Shown<ViewGroup>("tourlist_list");
        Until(() => Query("SELECT trailerKfzID, sequenceNo FROM tDeviceTrailerSetup") == "22,1", "trailer B is attached");
    }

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
