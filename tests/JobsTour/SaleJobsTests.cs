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

    private string Receipt() => File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "SaleReceipt_*.lst").Single());

    /// <summary>Sells 500 of the first product at the tour's stop n, ending on Print sale.</summary>
    private static void Sell(int stop)
    {
        Row("tourlist_list", 0);
        Row("tour_list", stop);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "500");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
    }

    [Fact]
    public void A_customer_who_is_not_present_needs_no_signature_and_the_receipt_says_so()
    {
        _app.WalkToTourList();
        Sell(1);
        Tap("btnPrintSaleCash");
        Tap("signatureButton3");
        Assert.False(Shown<View>("btnSignaturePlay").Enabled);
        Tap("Customer not present");
        Tap("btnSignaturePlay");

        Until(() => Directory.Exists(Path.Combine(_app.Folder, "device", "external", "out")), "the receipt is printed");
        Assert.Contains("Signed: Client is not present", Receipt());
    }

    [Fact]
    public void The_printer_is_picked_from_the_paired_devices_on_print_sale_and_kept()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("Printer");
        Row("spBluetoothDevice", 0);
        Tap("Save");

        // The PPCC keeps the printer's address; opened again, the dialog has it selected, so Save is enabled.
        Assert.Equal("Printer=" + 0x000190ABCD01, File.ReadAllText(Path.Combine(_app.Folder, "device", "external", "bluetooth.txt")).Trim());
        Tap("Printer");
        Until(() => Shown<View>("Save").Enabled, "the kept printer is selected");
    }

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
