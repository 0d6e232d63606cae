using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// A driver's delivery on the device: the first stop of tour T-0001 is delivered and sold, the receipt printed with
/// the customer's signature (the company asks for one), then the tour is closed.
/// </summary>
[Collection("PPCC")]
public sealed class TourDeliveryTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void The_driver_delivers_the_first_stop_prints_the_signed_receipt_and_closes_the_tour()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "1800");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");

        // The company asks for the customer's signature before the receipt is printed.
        Tap("signatureButton3");
        Assert.False(Shown<View>("btnSignaturePlay").Enabled);
        Assert.True(AppHost.Draw(Shown<View>("receiversignatureView")));
        Tap("btnSignaturePlay");

        var stops = Shown<ViewGroup>("tour_list");
        Until(() => !Texts(stops).Contains("Lakeside Farm"), "the delivered stop is closed");
        var receipt = File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "SaleReceipt_*.lst").Single());
        Assert.Matches(@"Lakeside Farm\s+Product.*\s+Diesel fuel\s+1800\s+1\.45", receipt);
        Assert.Matches(@"Total incl\. VAT\s+3132\.00\r", receipt);
        Assert.Contains("Signed: J. Lake", receipt);
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tVerkauf"));
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tSignatur"));

        // The other stop is still open, so closing the tour asks first; then the company shows the tour summary,
        // which the customer signs, and the tour papers are printed.
        Menu("action_dot");
        Menu("tour_menu_close");
        Shown<View>("btnMessageBox1", "Yes");
        Tap("btnMessageBox1");
        Until(() => Texts(Shown<ViewGroup>("tour_list")).Contains("Lakeside Farm"), "the summary lists the tour's stops");
        Assert.Equal(["Diesel", "8000", "6200", "L"], Texts(Shown<ViewGroup>("lvTourSummaryProducts")).Take(4)); // start and end on board
        Tap("btnTourSummaryPlay");
        Assert.False(Shown<View>("btnOk").Enabled);
        Assert.True(AppHost.Draw(Shown<View>("signature")));
        Type("etDataFieldText", "J. Lake");
        Tap("btnOk");
        Tap("btnMessageBox1");
        var tours = Shown<ViewGroup>("tourlist_list");
        Until(() => tours.ChildCount == 0, "the closed tour leaves the list");
        Assert.Equal("2", _app.Scalar("SELECT COUNT(*) FROM tSignatur"));
        var papers = File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "TourDocument_*.lst").Single());
        Assert.Matches(@"tour papers T-0001[\s\S]*O-1001\s+Lakeside Farm\s+Diesel fuel\s+2000 L[\s\S]*O-1002\s+Hilltop Garage", papers);
    }
}
