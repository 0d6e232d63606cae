using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Core;
using DortaRia.Core.Work;
using DortaRia.Tests.AppStart;
using MvvmCross.Platforms.Android.Core;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// Sale jobs on the device beyond the plain delivery: the order after a restart, the app's debug log, product
/// screens, dialogs, printer selection, signature and photos.
/// </summary>
[Collection("PPCC")]
public sealed class SaleJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    private static void Row(string list, int n) => Assert.True(AppHost.PickRow(Shown<View>(list), n), $"{list} row {n}:\n{DeviceProgram.Screen()}");

    [Fact]
    public void Started_again_on_its_data_folder_the_app_opens_a_stops_order()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Shown<View>("tour_list");
        AppHost.Reset();
        MvxAndroidSetupSingleton.ClearSingleton();
        // A new process has no stock view registered yet.
        FvRegistry.Register<LagerstandsView>(null);
        FvRegistry.Register<ILagerstandInfo>(null);

        _app.Boot();
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Contains("Heating oil"), "the order's products are listed");
    }

    [Fact]
    public void The_apps_debug_log_is_written_to_logcat_in_the_device_folder()
    {
        _app.Boot();
        Shown<View>("btnPortal");
        var log = Path.Combine(_app.Folder, "device", "logcat.txt");
        string Logged()
        {
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd();
        }
        Until(() => Logged().Contains("SplashScreenViewModel.Load started"), "the splash screen's trace is logged");
    }
}
