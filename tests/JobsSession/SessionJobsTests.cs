using System.Data;
using Android.Widget;
using DortaRia.Common.DB.Enums;
using DortaRia.Mobile.Ppcc.Core.Configuration;
using ICSharpCode.SharpZipLib.Zip;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsSession;

/// <summary>The driver's session jobs from the main menu on the device: logout with data transfer, inventory, safety checks.</summary>
[Collection("PPCC")]
public sealed class SessionJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public SessionJobsTests() { Dbg.On(); _app.WalkToTourList(); }

    public void Dispose() => _app.Dispose();

    [Fact]
    public void Logout_takes_the_mileage_uploads_the_session_data_and_returns_to_the_login()
    {
        PickFromDrawer("Return to login");
        Tap("etlogoutmileage");
        Type("DF_editText", "12345");
        Tap("btnOk");
        Shown<TextView>("etlogoutmileage", "12345");
        Tap("btnLogout");
        Tap("btnMessageBox1");
        Shown<Button>("btnLogin");
        var export = Assert.Single(Directory.GetFiles(Path.Combine(_app.Server, "upload")));
        Assert.EndsWith("101_1_1_vollFile.zip", export);
        using var zip = new ZipFile(export) { Password = Config.Password };
        var data = new DataSet();
        data.ReadXml(zip.GetInputStream(zip[0]), XmlReadMode.ReadSchema);
        Assert.Contains(data.Tables["tGPSInfo"].Rows.Cast<DataRow>(), r => (long)r["typ"] == (int)GPSInfoTyp.Session && (double)r["kmStand"] == 12345);
    }

    [Fact]
    public void The_inventory_lists_the_products_on_board_with_their_total()
    {
        PickFromDrawer("Transfer");
        var inventory = Shown<Android.Views.View>("main_content_frame");
        Until(() => Texts(inventory).Contains("AdBlue 10 l can"), "the products on board are listed");
        var total = Shown<Android.Views.View>("inventoryHeaderInfo");
        Until(() => Texts(total).Contains("11000"), "the litres on board are summed up");
        Assert.Equal(new[] { "Diesel fuel", "Heating oil, low sulphur", "AdBlue 10 l can" },
            Texts(inventory).SkipWhile(t => t != "Diesel fuel").Take(3));
    }
}
