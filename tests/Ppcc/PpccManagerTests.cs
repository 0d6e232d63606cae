/*
 * Runs the app's PPCCManager in process against a PpccServiceCore that each test's constructor
 * starts, with data, server and printer folders under a new temp directory. Most tests connect
 * through Connect, trigger a job and wait for the events the manager raises through Received; a
 * few check event objects, settings file reads or the fallback when the service stops. The
 * constructor also adds a register with id 1 to the static Config.Settings, and Dispose stops the
 * manager before the service, then deletes the temp folder.
 */
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.Print;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;
using DortaRia.Mobile.Ppcc.Shared;
using Xunit;

namespace DortaRia.Tests.Ppcc;

/// <summary>
/// The app's PPCCManager (019) against the PPCC service stand-in (stubs/PpccService), in process.
/// The port between them is static, so these tests share one collection.
/// </summary>
[Collection("PPCC")]
public sealed class PpccManagerTests : IDisposable
{
    /// <summary>
    /// The upper bound for Received.First: SpinUntil gives up after 10 s and the assertion fails.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);
    private readonly string mFolder = Directory.CreateTempSubdirectory("ppcc").FullName;
    private readonly PpccServiceCore mService;
    /// <summary>
    /// Kept in a field so Dispose can stop it. Tests that build their own manager assign it here.
    /// </summary>
    private PPCCManager mManager;

    public PpccManagerTests()
    {
        // A step time of 20 ms makes the service's tasks advance quickly enough for the 10 s wait.
        mService = new PpccServiceCore(Path.Combine(mFolder, "data"), Path.Combine(mFolder, "server"), Path.Combine(mFolder, "printer"))
        {
            StepTime = TimeSpan.FromMilliseconds(20)
        };
        Directory.CreateDirectory(Config.SettingsPathDefault);
        // Orders with MSysId 1 use this register; MSysId 7 has none, which the not-supported test
        // relies on.
        Config.Settings.MeasurementSystemList.List.Add(new Settings.SetMeasurementSystem { Id = 1, Device = MeasurementSystemDevice.LiquidControlsLcr2 });
        mService.Start();
    }

    public void Dispose()
    {
        // Null-conditional because a test may end without ever creating a manager.
        mManager?.Stop();
        mService.Stop();
        Directory.Delete(mFolder, true);
    }

    private PPCCManager Connect()
    {
        mManager = new PPCCManager();
        Assert.True(mManager.Start());
        return mManager;
    }

    /// <summary>
    /// Events of T the manager hands to the app; cached ones from earlier are replayed too.
    /// </summary>
    private sealed class Received<T> where T : PPCCEvent
    {
        /// <summary>
        /// Events arrive on the manager's threads, so the list is locked both when adding and when
        /// searching.
        /// </summary>
        private readonly List<T> mEvents = new();

        /// <summary>
        /// The subscription happens in the constructor, so a Received must exist before the action
        /// whose events it awaits, unless the manager replays that event.
        /// </summary>
        public Received(PPCCManager manager) =>
            manager.GetEventHandle<T>().Received += (_, e) => { lock (mEvents) mEvents.Add(e.PpccEvent); };

        public T First(Func<T, bool> match)
        {
            T found = null;
            // Returns the first match in arrival order. The lambda assigns found under the lock so
            // the match is returned as it was seen.
            Assert.True(SpinWait.SpinUntil(() => { lock (mEvents) return (found = mEvents.FirstOrDefault(match)) != null; }, Wait));
            return found;
        }
    }

    // --- jobs ---

    [Fact]
    public void Connects_and_reports_the_services_version()
    {
        mManager = new PPCCManager();
        // Created before Start so the connected event raised while starting is caught.
        var connected = new Received<EventPpccConnected>(mManager);

        Assert.True(mManager.Start());

        Assert.True(mManager.Connected);
        Assert.Equal("V3.0.0.0", connected.First(_ => true).Version.ToString());
    }

    [Fact]
    public void Reads_the_settings_the_service_holds()
    {
        // Set on the service before connecting, so the settings the manager reads hold it.
        mService.Settings.DBPassword = "db-secret";

        var settings = Connect().Settings;

        Assert.Equal(Path.Combine(mFolder, "data", "lagerverk.dll"), settings.DBPath);
        Assert.Equal("db-secret", settings.DBPassword);
    }

    [Fact]
    public void A_meter_order_is_transferred_then_delivers_its_preset_quantity()
    {
        var manager = Connect();
        var order = new Order { MSysId = 1, Name1 = "Farm Huber", Products = new[] { new Product { MSysArticleId = "HEL", Quantity = 1250.5m } } };
        var transfers = new Received<EventMeasuringSystemAddOrders>(manager);
        var finished = new Received<EventMeasuringSystemOrderFinished>(manager);
        var states = new Received<EventMeasuringSystemStatus>(manager);

        var taskId = manager.AddOrder(order);

        // Ended marks the final event of the task. WorkingOnOrderIndex 1 follows the single order
        // sent.
        var transfer = transfers.First(e => e.TaskId == taskId && e.Ended);
        Assert.Equal((TaskMeasuringSystemStatus.Finished, 1), (transfer.Status, transfer.WorkingOnOrderIndex));
        states.First(e => e.MSysId == 1 && e.Status == StatusMeasuringSystem.WaitingForOrders);
        // The register holds the finished order until the app asks for the delivery data.
        manager.CheckForDeliveryData(1, CheckMSysDataType.Yes);
        var delivered = finished.First(e => e.Order == order).Order;
        Assert.Equal(1250.5m, delivered.Products[0].GrossQuantity);
        // The totalizer difference equals the delivered gross: end − start = 1250.5, the preset.
        Assert.Equal(1250.5m, delivered.EndTotalizers[0].Quantity - delivered.StartTotalizers[0].Quantity);
    }

    [Fact]
    public void A_file_upload_lands_in_the_servers_folder()
    {
        var manager = Connect();
        var file = Path.Combine(mFolder, "receipt.xml");
        File.WriteAllText(file, "<receipt nr=\"17\"/>");
        var uploads = new Received<EventUpload>(manager);

        var taskId = ((IFileUploader)manager).UploadFile(file, "receipts/17.xml");

        Assert.Equal(UploadStatus.Finished, uploads.First(e => e.TaskId == taskId && e.Ended).Status);
        // The remote name's folder part becomes a subfolder of the service's upload folder.
        Assert.Equal("<receipt nr=\"17\"/>", File.ReadAllText(Path.Combine(mService.UploadFolder, "receipts", "17.xml")));
    }

    [Fact]
    public void Register_events_reach_the_apps_handler_and_are_replayed_to_a_later_connection()
    {
        var manager = Connect();
        var states = new Received<EventMeasuringSystemStatus>(manager);

        manager.MSysConnectNow();

        var ready = states.First(e => e.Status == StatusMeasuringSystem.Ready);
        Assert.Equal((1, TypMeasuringSystem.LiquidControlsLcr2), (ready.MSysId, ready.Device));

        // A manager connecting afterwards gets the register's last status from the service.
        manager.Stop();
        mManager = new PPCCManager();
        var replayed = new Received<EventMeasuringSystemStatus>(mManager);
        Assert.True(mManager.Start());
        // Assert.Same requires the replayed event to be the very object the first manager
        // received.
        Assert.Same(ready, replayed.First(e => e.MSysId == 1));
    }

    [Fact]
    public void A_printed_document_is_written_by_the_printer()
    {
        var manager = Connect();
        var prints = new Received<EventPrint>(manager);

        var taskId = manager.Print(new byte[] { 0x1B, 0x40, 0x41 });

        Assert.Equal(TaskPrinterStatus.Printed, prints.First(e => e.TaskId == taskId && e.Ended).Status);
        // The printed file is named from the task id, and its bytes must equal the ones sent.
        Assert.Equal(new byte[] { 0x1B, 0x40, 0x41 }, File.ReadAllBytes(Path.Combine(mService.PrintFolder, $"print_{taskId}.prn")));
    }

    // --- rules and error paths ---

    [Fact]
    public void Gps_is_the_position_given_to_the_service_and_null_before_there_is_one()
    {
        var manager = Connect();
        // Null until the service has been given a position.
        Assert.Null(manager.GetNewGPS());

        mService.SetPosition(47.8095, 13.0550);

        var gps = manager.GetNewGPS();
        // The doubles set on the service are compared as decimals, e.g. 47.8095 must come back as
        // 47.8095m.
        Assert.Equal((47.8095m, 13.0550m), (gps.Latitude, gps.Longitude));
    }

    [Fact]
    public void Upload_of_a_missing_file_ends_with_an_error()
    {
        var manager = Connect();
        var uploads = new Received<EventUpload>(manager);

        var taskId = ((IFileUploader)manager).UploadFile(Path.Combine(mFolder, "gone.xml"), "gone.xml");

        var result = uploads.First(e => e.TaskId == taskId && e.Ended);
        Assert.True(result.Error);
        Assert.Equal(UploadStatus.Error_FileNotFound, result.Status);
    }

    [Fact]
    public void An_order_for_a_register_that_is_not_configured_is_not_supported()
    {
        var manager = Connect();
        var transfers = new Received<EventMeasuringSystemAddOrders>(manager);

        // Id 7 has no register in the settings, so the task ends with Error_NotSupported.
        var taskId = manager.AddOrder(new Order { MSysId = 7, Products = Array.Empty<Product>() });

        Assert.Equal(TaskMeasuringSystemStatus.Error_NotSupported, transfers.First(e => e.TaskId == taskId && e.Ended).Status);
    }

    [Fact]
    public void Login_state_is_only_sent_to_a_service_of_version_2_6_or_newer()
    {
        mService.Version = new(new Version(2, 5));
        Connect().SetUserLoggedIn(true);
        // Version 2.5 is below 2.6, so the login state is not sent.
        Assert.False(mService.UserLoggedIn);

        // Stopped before reconnecting, so one manager talks to the service at a time.
        mManager.Stop();
        mService.Version = new(new Version(2, 6));
        Connect().SetUserLoggedIn(true);
        Assert.True(mService.UserLoggedIn);
    }

    [Fact]
    public void A_config_file_that_cannot_be_read_for_a_moment_keeps_its_settings()
    {
        Config.Settings.Device.DeviceId = 101;
        Config.Save();
        // Dropping the copy in memory makes the next read go to the file saved with 101.
        Config.ClearMemoryCopy();

        using (File.Open(Config.SettingsFilePath, FileMode.Open, FileAccess.Read, FileShare.None))
            Assert.Equal(0, Config.Settings.Device.DeviceId);

        Config.ClearMemoryCopy();
        // Read again after the lock is released, the file still holds 101, so the failed read left
        // it untouched.
        Assert.Equal(101, Config.Settings.Device.DeviceId);
    }

    [Fact]
    public void A_manager_stopped_and_started_again_gets_the_services_events()
    {
        var manager = Connect();
        manager.Stop();
        // Restarts the same instance; the Received below subscribes after the restart.
        Assert.True(manager.Start());
        var prints = new Received<EventPrint>(manager);

        var taskId = manager.Print(new byte[] { 0x41 });

        Assert.Equal(TaskPrinterStatus.Printed, prints.First(e => e.TaskId == taskId && e.Ended).Status);
    }

    [Fact]
    public void An_upload_queued_again_after_an_unreadable_stream_has_not_ended()
    {
        var retry = new EventUpload(1, UploadStatus.Queue_LastError_StreamNotReadable);

        // An upload queued again after a stream error counts as an error that has not ended.
        Assert.False(retry.Ended);
        Assert.True(retry.Error);
    }

    [Fact]
    public void A_print_still_queued_or_in_transfer_has_not_ended_nor_failed()
    {
        var queued = new EventPrint(1, TaskPrinterStatus.Queue);
        var sending = new EventPrint(1, TaskPrinterStatus.Transfer);

        Assert.False(queued.Ended);
        Assert.False(queued.Error);
        Assert.False(sending.Ended);
        Assert.False(sending.Error);
    }

    [Fact]
    public void A_request_nobody_answers_returns_the_fallback_after_waiting_for_a_handler()
    {
        var manager = Connect();
        // Stopped after connecting, so the request below goes unanswered.
        mService.Stop();

        var started = DateTime.Now;
        Assert.Equal(0, manager.GetDeviceId());
        // GetDeviceId returns the fallback 0, and at least 4 s elapse before it does so.
        Assert.True(DateTime.Now - started >= TimeSpan.FromSeconds(4));
    }
}
