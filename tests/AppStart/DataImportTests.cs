using DortaRia.Common.DB.Enums;
using DortaRia.Core;
using DortaRia.Core.DB;
using DortaRia.Core.Forms;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Droid.Sqlite;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.Events.FileTransfer;
using DortaRia.Mobile.Ppcc.Shared;
using MvvmCross;
using MvvmCross.IoC;
using PortalServer;
using Xunit;

namespace DortaRia.Tests.AppStart;

/// <summary>
/// The app installs the server's data packages the PPCC downloads: later packages replace what an earlier one
/// brought, and the list of free devices is only read.
/// </summary>
[Collection("PPCC")]
public sealed class DataImportTests : IDisposable
{
    private readonly string _folder = Directory.CreateTempSubdirectory("data-import-").FullName;
    private readonly PpccServiceCore _service;
    private readonly FahrverkDB _db;

    /// <summary>
    /// FahrverkDB takes a status sink; this one ignores every text.
    /// </summary>
    private sealed class StatusBar : IStatusBarNotify
    {
        public void SetStatusText(string text)
        {
        }
    }

    public DataImportTests()
    {
        // Each test gets a new container, so registrations from an earlier test don't carry over.
        Mvx.IoCProvider = new MvxIoCContainer();
        UI.Register<IDbConnectionFactory, SqliteConnectionFactory>();
        UI.Register<IDbParameterFactory>(new SqliteParameterFactory());
        UI.Register<IDbMaintenance, SqliteMaintenance>();
        CompanyServerFolder.Prepare(Path.Combine(_folder, "server"));
        _service = new PpccServiceCore(Path.Combine(_folder, "data"), Path.Combine(_folder, "server"), Path.Combine(_folder, "print"));
        Directory.CreateDirectory(Config.SettingsPathDefault);
        // Set before Start, so the service acts for registered device 101 and its device and tour
        // data come down.
        Config.Settings.Device.DeviceId = 101;
        _service.Start();
        DbMaintenance.CreateDatabase(_service.Settings.DBPath, null);
        _db = new FahrverkDB(new StatusBar());
    }

    public void Dispose()
    {
        _db.Dispose();
        // PPCCManage is null-checked, and it is stopped before the service.
        _db.PPCCManage?.Stop();
        _service.Stop();
        Directory.Delete(_folder, true);
    }

    private int Download()
    {
        var ended = new System.Collections.Concurrent.ConcurrentBag<int>();
        // The handler is attached before LookForUpdates, so the ended event of the new task cannot
        // be missed. A ConcurrentBag is used because events arrive off the test thread.
        _db.PPCCManage.GetEventHandle<EventUpdate>().Received += (_, e) => { if (e.PpccEvent.Ended) ended.Add(e.PpccEvent.TaskId); };
        var task = _db.PPCCManage.LookForUpdates();
        Assert.True(SpinWait.SpinUntil(() => ended.Contains(task), TimeSpan.FromSeconds(10)));
        // Installs the downloaded packages. The first call gives 4 (company, device, tour and
        // driver data) and the second gives 1 (the newer driver file).
        return _db.dbImport.ImportUpdates(null);
    }

    private string Scalar(string sql)
    {
        using var command = _db.GetDBConnection().CreateCommand();
        command.CommandText = sql;
        // Converts the scalar, whether number or text, to a string so every query result compares
        // as text.
        return Convert.ToString(command.ExecuteScalar());
    }

    [Fact]
    public void A_newer_driver_package_replaces_the_drivers_it_brings_and_free_devices_are_not_installed()
    {
        // Company data, device data and tour; the free device list is left out.
        Assert.Equal(4, Download());
        Assert.True(_db.dbImport.VersManager.AllDataLoaded());
        Assert.Equal("101", Scalar("SELECT id FROM tDevice"));
        Assert.Equal("1", Scalar("SELECT COUNT(*) FROM tDevice"));

        // Adds version 2 of the driver package, which holds only driver 1, now with password 3333.
        File.WriteAllText(Path.Combine(_folder, "server", "data", "Fahrer_0_2.xml"),
            "<Fahrer><tFahrer><id>1</id><nummer>1</nummer><name>Anna Berg</name><passwd>3333</passwd></tFahrer></Fahrer>");

        Assert.Equal(1, Download());
        // Karl Moser is missing from the newer file but stays, because a package replaces only the
        // drivers it brings.
        Assert.Equal(new[] { "Anna Berg", "Karl Moser" }, _db.Driver.GetLogins().Select(d => d.Name).OrderBy(n => n));
        Assert.Equal("3333", Scalar("SELECT passwd FROM tFahrer WHERE id = 1"));
        // tVersion now records version 2 for the driver type.
        Assert.Equal("2", Scalar($"SELECT version FROM tVersion WHERE typ = {(int)VersionTyp.Fahrer}"));
    }
}
