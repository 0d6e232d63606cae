/*
 * Drives the app on a device through the tour's order screens and checks what each step leaves
 * behind: rows in the app's database, printed list files in the device's out folder, and state
 * read from the resolved work context. Each test walks to the tour list, opens a stop's order by
 * row index and works the UI through the statically imported helpers. The helpers SellForCash,
 * BookDieselWithTexts, SoldTexts and AllocateToRiversideSchool hold the tap sequences that several
 * tests share. Results are read back with SQL through the app's Scalar, with Until used wherever
 * the stored value is awaited.
 */
using Android.App;
using Android.Views;
using DortaRia.Tests.AppStart;
using Xunit;
using DeviceProgram = AndroidDevice.Device;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// Lines of an order beyond the products: a text product kept with the sale, a line sold on the
/// customer's contract, a loading's quantity allocated to another order (order adjustment), changed
/// with a supervisor's authorisation and loaded.
/// </summary>
[Collection("PPCC")]
public sealed class SaleOrderLinesTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own app, and Dispose tears
    /// it down after that one test.
    /// </summary>
    private readonly AppOnDevice _app = new();

    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so only one of these apps drives
    /// the device at a time.
    /// </summary>
    public void Dispose() => _app.Dispose();

    /// <summary>Sells the order for cash, the customer not present.</summary>
    private static void SellForCash()
    {
        // The taps must come in this order: play the order, choose cash on the print screen, then
        // sign with the customer marked as not present.
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("signatureButton3");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
    }

    [Fact]
    public void A_text_product_added_to_the_order_is_listed_printed_and_stored_with_the_sale()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("Add product");
        Tap("Text product");
        Type("Text", "Gate code 4711");
        Tap("Done");
        Shown<View>("Gate code 4711");
        // A second text is a line of its own.
        Tap("Text product");
        Type("Text", "Ring twice");
        Tap("Done");
        Shown<View>("Ring twice");
        Shown<View>("Gate code 4711");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "500");
        Tap("btnProductDetailPlay");
        SellForCash();

        // Three lines are expected: the two text lines and the product line of 500.
        Until(() => _app.Scalar("SELECT count(*) FROM tVerkauflinie") == "3", "the sale is stored");
        // Text lines are the ones stored with artID 0, so the product line is left out of the
        // concatenation.
        Assert.Equal("Gate code 4711|Ring twice", _app.Scalar("SELECT group_concat(Text, '|') FROM tVerkauflinie WHERE artID = 0"));
        // With three lines stored the count is still 1, so the text lines don't add to it.
        Assert.Equal("1", _app.Scalar("SELECT mwstCount FROM tVerkauf"));
        // Single throws unless exactly one sale receipt was written, so a second print would fail
        // the test too.
        Assert.Contains("Gate code 4711", File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "SaleReceipt_*.lst").Single()));
    }

    /// <summary>Books 100 of the stop's diesel and adds the texts as text lines.</summary>
    private void BookDieselWithTexts(int stop, params string[] texts)
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", stop);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "100");
        Tap("btnProductDetailPlay");
        Tap("Add product");
        // Each text is checked on screen before the next one is added, so a text that went missing
        // can't hide behind a later one.
        foreach (var text in texts)
        {
            Tap("Text product");
            Type("Text", text);
            Tap("Done");
            Shown<View>(text);
        }
    }

    /// <summary>Sells the order for cash; the texts of the sale stored.</summary>
    private string SoldTexts()
    {
        SellForCash();
        // The wait counts sales rather than lines, so it works whatever number of text lines is
        // expected.
        Until(() => _app.Scalar("SELECT count(*) FROM tVerkauf") == "1", "the sale is stored");
        return _app.Scalar("SELECT group_concat(Text, '|') FROM tVerkauflinie WHERE artID = 0");
    }

    [Fact]
    public void A_text_line_deleted_by_swiping_leaves_the_sale_and_the_other_text_stays()
    {
        BookDieselWithTexts(0, "Gate code 4711", "Ring bell twice");
        // The row at index 2 is swiped, and the test expects the first text to be the one removed.
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 2, true));
        // Only the text that was swiped must be gone; the other text is checked after the sale.
        Until(() => !Texts(Shown<ViewGroup>("orderproductmvxlinlay")).Contains("Gate code 4711"), "the swiped text is gone");
        Assert.Equal("Ring bell twice", SoldTexts());
    }

    [Fact]
    public void A_text_line_added_stays_with_the_sale_after_a_restart()
    {
        // Stop 1 is used instead of stop 0, so this test doesn't book on the same stop as the
        // swipe test.
        BookDieselWithTexts(1, "Call ahead");
        // The restart comes before the sale, so the text line has to be kept across it.
        _app.Restart();
        Assert.Equal("Call ahead", SoldTexts());
    }

    [Fact]
    public void A_line_is_sold_on_the_contract_picked_for_the_customer_at_its_price()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 5);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        // Tapping the contract label opens the customer's contracts, and row 0 is the contract
        // priced at 0.9.
        Tap("C-2025-07");
        Row("lvCustomerContracts", 0);
        Tap("Ok");
        Type("etProductAmount", "800");
        Tap("btnProductDetailPlay");
        // The price is worked out from the contract: 800 × 0.9 = 720.00.
        Until(() => Texts(Shown<ViewGroup>("orderproductmvxlinlay")).Contains("720.00"), "the line shows the contract's price");
        SellForCash();

        Until(() => _app.Scalar("SELECT count(*) FROM tVerkauflinie") == "1", "the sale is stored");
        Assert.Equal("1|0.9", _app.Scalar("SELECT customerContractID || '|' || Preis FROM tVerkauflinie"));
        // Selling 800 on the contract draws it down from 5000 to 4200, the figure the
        // default-price test leaves untouched.
        Assert.Equal("4200", _app.Scalar("SELECT quantityAvailable FROM tCustomerContract WHERE id = 1"));
    }

    [Fact]
    public void The_default_price_picked_after_booking_on_the_contract_is_kept_and_sold()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 5);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "800");
        Tap("btnProductDetailPlay");
        Row("orderproductmvxlinlay", 0);
        Tap("C-2025-07");
        // Row 1 picks the default price instead of a contract, after the line was first booked.
        Row("lvCustomerContracts", 1);
        Tap("Ok");
        Tap("btnProductDetailPlay");
        // The default price gives 800 × 0.98 = 784.00.
        Until(() => Texts(Shown<ViewGroup>("orderproductmvxlinlay")).Contains("784.00"), "the line shows the default price");
        // Opened again, the line keeps the default price.
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Until(() => Texts(Shown<ViewGroup>("orderproductmvxlinlay")).Contains("784.00"), "the line keeps the default price");
        SellForCash();

        Until(() => _app.Scalar("SELECT Preis FROM tVerkauflinie") == "0.98", "the sale is stored at the default price");
        // Sold at the default price, the contract keeps its full 5000.
        Assert.Equal("5000", _app.Scalar("SELECT quantityAvailable FROM tCustomerContract WHERE id = 1"));
    }

    /// <summary>Opens the loading's order adjustment and adds Riverside School's order, which gets the 3000 l.</summary>
    private void AllocateToRiversideSchool()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        // Swiping row 0 with false opens the loading's order adjustment.
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 0, false));
        Tap("Add order");
        Type("etSearchName", "River");
        // The first search result for "River" is the order that gets the loading's 3000.
        Row("lvLocations", 0);
    }

    [Fact]
    public void A_loadings_quantity_is_allocated_to_an_order_of_the_tour_by_swiping()
    {
        AllocateToRiversideSchool();
        Shown<View>("Riverside School");
        Tap("Play");

        // The allocation is read from the work context resolved from the app's UI, and exactly one
        // order may carry a quantity.
        var allocated = Assert.Single(DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>().OrdersWithAllocatedQuantity);
        Assert.Equal(("Riverside School", 3000m), (allocated.Name, allocated.Quantity));
        // SQLite renders the stored real quantity as 3000.0 in the concatenated row.
        Until(() => _app.Scalar("SELECT targetOrderRef || ' ' || productID || ' ' || quantity FROM tAllocatedStock") == "O-1006 1 3000.0", "the allocation is stored");
        // The loading's row shows the 3000 litres at a price of 0.00.
        Until(() => Texts(Shown<ViewGroup>("orderproductmvxlinlay")).SequenceEqual(new[] { "Diesel", "3000 L", "0.00" }), "the loading's row shows numbers");
    }

    [Fact]
    public void A_refused_allocated_quantity_shows_a_warning_that_tells_why_and_keeps_play_off()
    {
        AllocateToRiversideSchool();
        // The quantity is typed through the device's text command, and its output goes to a
        // StringWriter nobody reads.
        DeviceProgram.Run(new StringReader("type Riverside School -5\n"), new StringWriter());
        var warning = Shown<View>("warningIcon");
        Assert.False(Shown<View>("Play").Enabled);
        var printed = new StringWriter();
        // The app's output is captured so the message the warning shows on tap can be checked.
        AppHost.Output = printed;
        Assert.True(AppHost.Tap(warning));
        Until(() => printed.ToString().Contains("Positive amount required!"), "the warning's tap shows the message");
        // Console.Out is set back, so later output is no longer written to this writer.
        AppHost.Output = Console.Out;
        DeviceProgram.Run(new StringReader("type Riverside School 3000\n"), new StringWriter());
        // The same warning view is checked, and Play only turns on once a positive quantity
        // replaces the refused one.
        Until(() => warning.Visibility != ViewStates.Visible && Shown<View>("Play").Enabled, "the warning is gone and Play is on");
    }

    [Fact]
    public void A_refused_allocated_quantity_left_with_back_is_put_back_and_play_is_on_again()
    {
        AllocateToRiversideSchool();
        Tap("Play");
        Until(() => _app.Scalar("SELECT targetOrderRef || ' ' || quantity FROM tAllocatedStock") == "O-1006 3000.0", "the allocation is stored");
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 0, false));
        DeviceProgram.Run(new StringReader("type Riverside School -5\n"), new StringWriter());
        Shown<View>("warningIcon");
        // Back leaves the adjustment while the refused -5 is still entered.
        AppHost.Back();

        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 0, false));
        Shown<View>("Riverside School");
        // Find returning null shows the warning view is no longer on screen at all.
        Until(() => DeviceProgram.Find("warningIcon") == null && Shown<View>("Play").Enabled, "the 3000 is back, no warning and Play is on");
    }

    [Fact]
    public void A_loadings_changed_quantity_is_booked_once_a_supervisor_authorises_it()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "2500");
        Tap("btnProductDetailPlay");
        // A changed loading quantity asks for a supervisor's authorisation before it is booked.
        Type("supervisor_authorization_dialog_driver_id", "Karl Moser");
        // Typing the name isn't enough: the test waits until the autocomplete has an object
        // selected.
        Until(() => Shown<MvvmCross.Platforms.Android.Binding.Views.MvxAutoCompleteTextView>("supervisor_authorization_dialog_driver_id").SelectedObject != null, "the supervisor is picked");
        Type("Password", "2222");
        Tap("Ok");
        // The order screen's play button shows again once the dialog has closed.
        Shown<View>("btnOrderProductPlay");

        // Journalled as an authorised action on loading 7 by Karl Moser (driver 2).
        Assert.Equal("1|7|2", _app.Scalar("SELECT extID1 || '|' || extID2 || '|' || extID3 FROM tGPSInfo WHERE typ = 28"));
        // A loaded quantity, no sale line.
        var work = DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>();
        // The sale has no rows, because a loading is booked as a quantity and not sold.
        Assert.Empty(work.TempVerkauf.Verkauf.Rows);
        // The booked 2500 sits on the first product of the tour position held in the view
        // parameters.
        Assert.Equal(2500d, ((DortaRia.Core.ViewContracts.Data.TourPosition)work.ViewParameters[DortaRia.Core.ViewContracts.ViewParameter.TourPosition]).Products[0].SoldAmount);
    }

    [Fact]
    public void A_loadings_play_loads_the_truck_and_closes_the_loading()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "3000");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        // The message box has to be confirmed before the tour list shows again.
        Tap("btnMessageBox1");
        // The pattern variable captures the texts once, so both checks run on the same list.
        Until(() => Texts(Shown<ViewGroup>("tour_list")) is var stops && stops.Contains("Riverside School") && !stops.Contains("Harbour Depot"), "the tour, the loading closed");

        // All fields of the loading row are concatenated, so one assert compares the whole row.
        Assert.Equal("1|1|1|7|1|3000.0", _app.Scalar("SELECT typ || '|' || loadLocID || '|' || tourID || '|' || beladeID || '|' || beladePos || '|' || LADUNGMENGE FROM tLadung WHERE sessID != 0"));
        // The loading part records the 3000 loaded, joined to its set-up part, which has to be in
        // state 2.
        Assert.Equal("3000.0|2", _app.Scalar("SELECT p.mengeIst || '|' || a.state FROM tTourBeladungPart p JOIN tTourAufbauPart a ON a.tourID = p.tourID AND a.extID = p.beladeID WHERE p.beladeID = 7"));
        // The tour document's line is matched with its exact column spacing.
        Assert.Contains("Harbour Depot    Diesel fuel            3000 L", File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "TourDocument_*.lst").Single()));
        PickFromDrawer("Transfer");
        var products = Shown<Android.Widget.ListView>("lvInventoryProducts");
        // The first two texts of the inventory list are the product and its quantity on board,
        // which includes the 3000 just loaded.
        Until(() => Texts(products).Take(2).SequenceEqual(new[] { "Diesel fuel", "11000" }), "the loaded quantity is on board");
    }
}
