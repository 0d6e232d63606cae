using System.Runtime.CompilerServices;
using Android.App;
using Android.Views;
using Android.Widget;
using DeviceProgram = AndroidDevice.Device;
using MvvmCross.Platforms.Android.Core;
using PortalServer;
using Xunit;

namespace DortaRia.Tests.AppStart;

/// <summary>
/// The app (017) booted on the device with the company's portal and server stand-ins in a fresh folder, and the
/// user's steps on its screens; <see cref="WalkToTourList"/> sets a new device up and logs Anna Berg in.
/// </summary>
public sealed class AppOnDevice : IDisposable
{
    public static readonly TimeSpan Wait = TimeSpan.FromSeconds(60);
    public string Folder { get; } = Directory.CreateTempSubdirectory("app-on-device-").FullName;
    public string Server => Path.Combine(Folder, "server");
    public PortalServerStandIn Portal { get; }

    // On a device each app has a process of its own; here the apps of earlier tests leave workers waiting on dialogs that
    // never close, so the pool keeps room beside them for a new app's workers (its splash screen's load among them).
    static AppOnDevice() => ThreadPool.SetMinThreads(100, 100);

    public AppOnDevice()
    {
        CompanyServerFolder.Prepare(Server);
        Portal = PortalServerStandIn.Start(Server, 0);
        Environment.SetEnvironmentVariable("DORTARIA_SERVER", Server);
    }

    public void Dispose()
    {
        AppHost.Reset();
        MvxAndroidSetupSingleton.ClearSingleton();
        Portal.Dispose();
        Environment.SetEnvironmentVariable("DORTARIA_SERVER", null);
        // A worker of the app may still be writing its last file into the folder.
        try { Directory.Delete(Folder, true); }
        catch (IOException) { System.Threading.Thread.Sleep(1000); Directory.Delete(Folder, true); }
    }

    private static string AppFolder([CallerFilePath] string source = "") =>
        Path.Combine(Path.GetDirectoryName(source)!, "..", "..", "DortaRia.Droid.Application", "bin",
            new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name, "net10.0");

    public void Boot() => DeviceProgram.Boot(Path.Combine(AppFolder(), "AndroidManifest.xml"),
        Path.Combine(AppFolder(), "DortaRia.Droid.Application.dll"), Path.Combine(Folder, "device"));

    /// <summary>The app ends as its process does, with no screen closed: the next start reads the state kept up to then.</summary>
    public void Restart()
    {
        var viewState = Path.Combine(Folder, "device", "external", "viewstate.json");
        var kept = File.ReadAllText(viewState);
        AppHost.Reset();
        File.WriteAllText(viewState, kept);
        MvxAndroidSetupSingleton.ClearSingleton();
        // A new process has no stock view registered yet.
        DortaRia.Core.FvRegistry.Register<DortaRia.Core.Work.LagerstandsView>(null);
        DortaRia.Core.FvRegistry.Register<DortaRia.Core.Work.ILagerstandInfo>(null);
        Boot();
    }

    /// <summary>The first value the query gives in the app's database.</summary>
    public string Scalar(string sql)
    {
        using var db = new Microsoft.Data.Sqlite.SqliteConnection($"Data Source={Path.Combine(Folder, "device", "external", "lagerverk.dll")};Pooling=False");
        db.Open();
        using var command = db.CreateCommand();
        command.CommandText = sql;
        return Convert.ToString(command.ExecuteScalar());
    }

    /// <summary>The export files of the kind uploaded to the server, read as the server does.</summary>
    public IEnumerable<System.Data.DataSet> Uploaded(string kind)
    {
        var upload = Path.Combine(Server, "upload");
        foreach (var file in Directory.Exists(upload) ? Directory.GetFiles(upload, $"*_{kind}.zip") : new string[0])
        {
            using var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(file) { Password = DortaRia.Mobile.Ppcc.Core.Configuration.Config.Password };
            var data = new System.Data.DataSet();
            data.ReadXml(zip.GetInputStream(zip[0]), System.Data.XmlReadMode.ReadSchema);
            yield return data;
        }
    }

    public static T Shown<T>(string id, string text = null) where T : View
    {
        T view = null;
        Assert.True(SpinWait.SpinUntil(() => (view = DeviceProgram.Find(id) as T) != null && (text == null || (view as TextView)?.Text == text), Wait),
            $"{id} {text} is not shown:\n{DeviceProgram.Screen()}");
        return view;
    }

    public static void Tap(string id) => Assert.True(AppHost.Tap(Shown<View>(id)), $"{id} did nothing");

    /// <summary>Picks the options-menu (or open popup) item with the id.</summary>
    public static void Menu(string id) => Assert.True(SpinWait.SpinUntil(() => AppHost.PickMenuItem(Android.Content.Res.ResourceTable.GetId("id", id)), Wait),
        $"no menu item {id}:\n{DeviceProgram.Screen()}");

    public static void Type(string id, string text) => Assert.True(AppHost.Type(Shown<TextView>(id), text));

    /// <summary>Taps row n of the list once it is there.</summary>
    public static void Row(string list, int n)
    {
        var rows = Shown<View>(list);
        Until(() => rows is not ViewGroup group || group.ChildCount > n, $"{list} has row {n}");
        Assert.True(AppHost.PickRow(rows, n), $"{list} row {n}:\n{DeviceProgram.Screen()}");
    }

    public static void Until(Func<bool> shown, string what) => Assert.True(SpinWait.SpinUntil(shown, Wait), $"{what}:\n{DeviceProgram.Screen()}");

    public static IEnumerable<string> Texts(View view) => view is TextView text ? new[] { text.Text }
        : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Texts(group.GetChildAt(i))) : Enumerable.Empty<string>();

    /// <summary>Boots the app, sets the new device up as vehicle 101 and logs Anna Berg in, ending on the tour list.</summary>
    public void WalkToTourList()
    {
        WalkToLogin();
        Login("Anna Berg", "1111");
        var tours = Shown<ViewGroup>("tourlist_list");
        Until(() => tours.ChildCount == 1, "the vehicle's tour is listed");
    }

    /// <summary>Boots the app and sets the new device up as the vehicle in the row (0: 101, 1: 102, 2: 103), ending on the login.</summary>
    public void WalkToLogin(int vehicle = 0)
    {
        Boot();
        Tap("btnPortal");
        Type("etPortalUri", Portal.BaseUrl);
        Type("etCompanyName", "HarbourFuels");
        Type("etCompanyPassword", "fuel2025");
        Tap("btnOk");
        var vehicles = Shown<ListView>("lvFreeDevices");
        Until(() => vehicles.ChildCount == 3, "the vehicles are listed");
        Assert.True(AppHost.PickRow(vehicles, vehicle));
        Tap("btnDeviceSelectionPlay");
        Tap("btnMessageBox1");
    }

    /// <summary>Logs the driver in once the typed name has picked the driver (the app matches the name in the background).</summary>
    public static void Login(string driver, string password)
    {
        Type("spDriverNames", driver);
        Until(() => (AppHost.TopActivity as DortaRia.Droid.Views.LoginView)?.ViewModel?.SelectedDriver?.Title == driver, $"{driver} is picked");
        Type("tePassword", password);
        Tap("btnLogin");
    }

    /// <summary>Logs Karl Moser in and types the cash and the mileage his login check asks for.</summary>
    public static void LoginKarlWithCashAndMileage(string cash, string mileage)
    {
        Login("Karl Moser", "2222");
        Type("etLoginCheckCash", cash);
        Tap("LL3");
        Type("DF_editText", mileage);
        Tap("btnOk");
    }

    /// <summary>Opens the main menu's drawer and picks the item with the title.</summary>
    public static void PickFromDrawer(string title)
    {
        Assert.True(AppHost.PickMenuItem(Android.Resource.Id.Home));
        var drawer = Shown<ListView>("main_left_drawer");
        var row = Enumerable.Range(0, drawer.ChildCount).FirstOrDefault(i => Texts(drawer.GetChildAt(i)).Contains(title), -1);
        Assert.True(row >= 0, $"{title} is not in the drawer:\n{DeviceProgram.Screen()}");
        Assert.True(AppHost.PickRow(drawer, row));
    }
}
