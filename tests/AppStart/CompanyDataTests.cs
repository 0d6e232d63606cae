using System.Data;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Shared;
using ICSharpCode.SharpZipLib.Zip;
using PortalServer;
using Xunit;
using UpdateStatus = DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer.UpdateStatus;

namespace DortaRia.Tests.AppStart;

/// <summary>
/// The company server's data reaching a new device: the app's PPCCManager asks the PPCC service stand-in, which
/// downloads the data set's packages from the company server folder.
/// </summary>
[Collection("PPCC")]
public sealed class CompanyDataTests : IDisposable
{
    /// <summary>
    /// A new temporary folder per test holds the server, data and print folders; Dispose deletes
    /// it.
    /// </summary>
    private readonly string _folder = Directory.CreateTempSubdirectory("company-data-").FullName;
    private readonly PpccServiceCore _service;
    private readonly PPCCManager _manager;
    private readonly List<EventUpdate> _events = new();
    private readonly List<DeviceUpdateTask> _steps = new();

    public CompanyDataTests()
    {
        var server = Path.Combine(_folder, "server");
        CompanyServerFolder.Prepare(server);
        _service = new PpccServiceCore(Path.Combine(_folder, "data"), server, Path.Combine(_folder, "print"));
        // This settings folder is a global path outside _folder, so Dispose leaves it in place.
        Directory.CreateDirectory(Config.SettingsPathDefault);
        _service.Start();
        _manager = new PPCCManager();
        _manager.GetEventHandle<EventUpdate>().Received += (_, e) => { lock (_events) _events.Add(e.PpccEvent); };
        _manager.GetEventHandle<EventDeviceUpdateTask>().Received += (_, e) => { lock (_steps) _steps.Add(e.PpccEvent.Status); };
        Assert.True(_manager.Start());
    }

    public void Dispose()
    {
        _manager.Stop();
        _service.Stop();
        Directory.Delete(_folder, true);
    }

    /// <summary>
    /// Returns the status of the first ended EventUpdate for this task id. The assertion fails the
    /// test if none arrives within ten seconds. Task ids come from LookForUpdates,
    /// InitializeDataVersions and ForceUpdateRequestWith.
    /// </summary>
    private UpdateStatus Ended(int taskId)
    {
        EventUpdate ended = null;
        Assert.True(SpinWait.SpinUntil(() => { lock (_events) return (ended = _events.FirstOrDefault(e => e.TaskId == taskId && e.Ended)) != null; }, TimeSpan.FromSeconds(10)));
        return ended.Status;
    }

    /// <summary>
    /// Opens the package with the manager's ZIP password and reads the update's XML entry with its
    /// inline schema. It returns one table, or null if the data set has none by that name.
    /// ReadSchema keeps column types, which is why id comes back as int.
    /// </summary>
    private DataTable Table(Update update, string table)
    {
        using var zip = new ZipFile(update.ZIPFilePath) { Password = _manager.Settings.ZIPPassword };
        var data = new DataSet();
        data.ReadXml(zip.GetInputStream(zip.GetEntry(update.FileName)), XmlReadMode.ReadSchema);
        return data.Tables[table];
    }

    [Fact]
    public void A_registered_device_gets_the_company_data_and_its_own_vehicle_and_tour()
    {
        // With device id 101 the server also sends this device's own vehicle data (HF-101) and
        // tour.
        _manager.SetDeviceId(101);

        Assert.Equal(UpdateStatus.Finished, Ended(_manager.LookForUpdates()));
        // The last recorded update step must be UpdateFilesFinished.
        lock (_steps) Assert.Equal(DeviceUpdateTask.UpdateFilesFinished, _steps.Last());

        var updates = _manager.GetUpdates(UpdateChoice.NewUpdates).SelectMany(f => f.UpdatesInFile).ToList();
        // All five data types arrive, each marked as initial data because nothing is installed
        // yet.
        Assert.Equal(new[] { DataTyp.Grunddaten, DataTyp.Tourdaten, DataTyp.Devicedaten, DataTyp.Fahrer, DataTyp.FreeDevices },
            updates.Select(u => u.Typ).OrderBy(t => t));
        Assert.All(updates, u => Assert.True(u.IsInitialData));
        var drivers = Table(updates.Single(u => u.Typ == DataTyp.Fahrer), "tFahrer");
        Assert.Equal(typeof(int), drivers.Columns["id"].DataType);
        Assert.Equal(new[] { "Anna Berg", "Karl Moser" }, drivers.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
        Assert.Equal("HF-101", Table(updates.Single(u => u.Typ == DataTyp.Devicedaten), "tKFZ").Rows[0]["kennz"]);
        Assert.Equal(6, Table(updates.Single(u => u.Typ == DataTyp.Tourdaten), "tBestellung").Rows.Count);

        // Once the app reports the versions installed, nothing new is left.
        _manager.SetInstalledDataVersions(updates.Select(u => new DataVersion(u.Typ, u.ExternalID, u.VersionTo)).ToArray());
        Assert.Empty(_manager.GetUpdates(UpdateChoice.NewUpdates));
        // A further check now ends as AutoCheck_NoUpdate instead of Finished.
        Assert.Equal(UpdateStatus.AutoCheck_NoUpdate, Ended(_manager.LookForUpdates()));
    }

    [Fact]
    public void A_device_not_yet_registered_gets_only_company_wide_data()
    {
        // Without SetDeviceId, initializing the data versions ends waiting for registration.
        Assert.Equal(UpdateStatus.InitializeDataVersions_RegistrationOutstanding, Ended(_manager.InitializeDataVersions()));

        // Asks for the free-device list alone, as external id 0 with the not-installed version
        // number.
        var taskId = _manager.ForceUpdateRequestWith(new[] { new DataVersion(DataTyp.FreeDevices, 0, DataVersion.NotInstalledVersionNumber) });

        Assert.Equal(UpdateStatus.Finished, Ended(taskId));
        var updates = _manager.GetUpdates(UpdateChoice.NewUpdates).SelectMany(f => f.UpdatesInFile).ToList();
        // An unregistered device gets no device or tour data, and its free-device list holds all
        // three vehicles.
        Assert.DoesNotContain(updates, u => u.Typ is DataTyp.Devicedaten or DataTyp.Tourdaten);
        var vehicles = Table(updates.Single(u => u.Typ == DataTyp.FreeDevices), "tKFZ");
        Assert.Equal(new[] { "HF-101", "HF-102", "HF-103" }, vehicles.Rows.Cast<DataRow>().Select(r => (string)r["kennz"]));
    }
}
