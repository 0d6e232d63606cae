using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// Sales without a stop, from the tour's "New order": a searched customer and a customer created on the device
/// take products and are sold; the new customer is stored with the sale (tKundeNeu). Tanker 3 asks the chiller
/// temperature after its first sale, and its customer sale puts each product into the customer's tank picked.
/// </summary>
[Collection("PPCC")]
public sealed class FreeSaleJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    private void NewOrder()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Tap("btnTourNew");
        Tap("btnTourNewOrder");
    }

    /// <summary>Three AdBlue cans on the open product list, sold in cash to a customer not present.</summary>
    private static void SellThreeCans(Action beforeTheProduct = null)
    {
        Tap("Add product");
        Tap("Product search");
        beforeTheProduct?.Invoke();
        Type("searchfield", "Ad");
        Row("product_list", 0);
        Type("etProductAmount", "3");
        Tap("btnProductDetailPlay");
        Until(() => Texts(Shown<ViewGroup>("orderproductmvxlinlay")).Contains("AdBlue"), "the cans are on the sale");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
    }

    [Fact]
    public void A_searched_customer_is_sold_products_without_a_stop()
    {
        NewOrder();
        Type("etSearchName", "River");
        Row("lvLocations", 0);
        Tap("btnOrderPlay");
        SellThreeCans();

        Until(() => _app.Scalar("SELECT kundenID || ' ' || Wertin FROM tVerkauf") == "3 45.0", "the school's sale is stored");
    }

    [Fact]
    public void A_new_tours_sale_without_a_stop_returns_to_the_tour()
    {
        _app.WalkToTourList();
        Tap("New tour");
        Until(() => Texts(Shown<ViewGroup>("tourlist_list")).Contains("-1"), "the new tour is listed");
        Row("tourlist_list", 0);
        Tap("btnTourNew");
        Tap("btnTourNewOrder");
        Type("etSearchName", "River");
        Row("lvLocations", 0);
        Tap("btnOrderPlay");
        SellThreeCans();
        Shown<View>("tour_list");
    }

    [Fact]
    public void Tanker_3s_first_sale_asks_the_chiller_temperature_and_journals_it()
    {
        _app.WalkToLogin(2);
        Login("Anna Berg", "1111");
        Tap("btnDepotNewOrder");
        Type("etSearchName", "Lake");
        Row("lvLocations", 0);
        Tap("btnOrderPlay");
        SellThreeCans();
        Type("etText", "4.50");
        Tap("Ok");
        Until(() => _app.Scalar("SELECT extID1 || ' ' || extID2 FROM tGPSInfo WHERE typ = 29") == "1 450", "the temperature is journaled");
    }

    [Fact]
    public void A_new_customer_from_the_location_search_is_sold_products_and_stored_with_the_sale()
    {
        NewOrder();
        AppOnDevice.Menu("action_plus");
        Type("etNewCustomerName", "Harbour Cafe");
        Type("etNewCustomerAddress", "Pier Street");
        Type("etNewCustomerNr", "3");
        Type("etNewCustomerPostal", "1000");
        Tap("btnNewCustomerSave");
        Shown<View>("ivNewCustomerCityWarning");
        Assert.Null(DeviceProgram.Find("ivNewCustomerPostalWarning"));
        Type("etNewCustomerCity", "Porthaven");
        Tap("btnNewCustomerSave");
        SellThreeCans();

        Until(() => _app.Scalar("SELECT COUNT(*) FROM tVerkauf") == "1", "the sale is stored");
        Assert.Equal("1 9 Harbour Cafe|Pier Street 3|1000|Porthaven", _app.Scalar(
            "SELECT k.verkaufID || ' ' || k.kundenID || ' ' || Name1 || '|' || adr || '|' || plz || '|' || ort FROM tKundeNeu k JOIN tVerkauf v ON v.id = k.verkaufID"));
        // A reprint names the customer typed again, and so does the sales log after it.
        Shown<View>("tour_list");
        PickFromDrawer("Receipts & payments");
        Row("lvReceipts", 0);
        AppOnDevice.Menu("action_dot");
        AppOnDevice.Menu("order_reprint");
        Until(() => Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "SaleReceipt_*.lst").Count(f => File.ReadAllText(f).Contains("Harbour Cafe")) == 2, "the reprint names the new customer");
        AppHost.Back();
        AppHost.Back();
        Shown<View>("tour_list");
        AppOnDevice.Menu("action_dot");
        AppOnDevice.Menu("tour_menu_print");
        Row("lvTourPrintOptions", 1);
        Tap("btnOk");
        Until(() => Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "TourDocument_*.lst").Any(f => File.ReadAllText(f).Contains("10000 Harbour Cafe")), "the sales log names the new customer");
    }

    [Fact]
    public void Tanker_3s_new_customer_without_a_tank_is_sold_products_with_no_tank_asked()
    {
        _app.WalkToLogin(2);
        Login("Anna Berg", "1111");
        Tap("btnDepotNewOrder");
        AppOnDevice.Menu("action_plus");
        foreach (var (field, text) in new[] { ("etNewCustomerName", "Otto Vance"), ("etNewCustomerAddress", "Birch Lane"), ("etNewCustomerNr", "12"),
            ("etNewCustomerPostal", "3050"), ("etNewCustomerCity", "Lowmoor") })
            Type(field, text);
        Tap("btnNewCustomerSave");
        SellThreeCans(); // the product search opens at once: the customer has no tank to pick (an empty list, Ok disabled)
        Type("etText", "4.50");
        Tap("Ok");

        Until(() => _app.Scalar("SELECT artID || ':' || Menge || ':' || tanknr FROM tVerkauflinie") == "3:3.0:0", "the cans are sold with no tank");
    }

    [Fact]
    public void Tanker_3_puts_each_product_into_the_customers_tank_picked()
    {
        // Tanker 3 works from the depot and selects the customer's tanks (tSVZ 211 in its data).
        _app.WalkToLogin(2);
        Login("Anna Berg", "1111");
        Tap("btnDepotNewOrder");
        Type("etSearchName", "Hill");
        Row("lvLocations", 0);
        Tap("btnOrderPlay");
        Tap("Add product");
        Tap("Product search");
        Type("searchfield", "Dies");
        Row("product_list", 0);
        // The first unload point, picked at the order's start, is changed at the product detail.
        Tap("T1");
        Tap("btnMessageBox1");
        Row("lvListSelection", 1);
        Tap("btnOk");
        Shown<View>("T2");
        Type("etProductAmount", "100");
        Tap("btnProductDetailPlay");
        // The next product asks its tank first.
        SellThreeCans(() =>
        {
            Row("lvListSelection", 0);
            Tap("btnOk");
        });
        Type("etText", "4.50");
        Tap("Ok");

        Until(() => _app.Scalar("SELECT group_concat(artID || ':' || tanknr || ':' || UnloadPointCustomerPos) FROM (SELECT * FROM tVerkauflinie ORDER BY artID)") == "1:2:0,3:1:0",
            "the lines are stored with their tanks and the tanks' customer positions");
    }
}
