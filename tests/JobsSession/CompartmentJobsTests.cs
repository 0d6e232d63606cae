/*
 * Drives the app on a device through compartment bookings: sales and loadings that take from or
 * fill compartments, transfers between compartments, stock counts, trailers, and registers and
 * equipment on the refuel list. Each test logs in through the constructor and then walks screens
 * with `AppOnDevice`'s static helpers. It checks the outcome in the app's database through
 * `_app.Scalar`, mostly as the `Ladung` string of "compartment,quantity after" entries joined by
 * ';' in booking order. Private helpers hold the walks used more than once:
 * `SellFromCompartment2`, `OpenLoadingLine` with `BookLoadingInto` or `PlayLoadingLineInto`,
 * `Transfer` and `OpenTransfer`, `Count`, and `AttachTrailer`. `PickCompartment`, `TypeQuantity`
 * and `TapWhenEnabled` wait for the screen to react before moving on.
 */
using Android.App;
using Android.Widget;
using DortaRia.Tests.AppStart;
using Xunit;
using DeviceProgram = AndroidDevice.Device;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsSession;

/// <summary>
/// Compartment jobs on the device (tSVZ 291, on for Karl Moser): the compartment a sold liquid is taken from, the
/// inventory's compartments with a product transfer, the stock reconciliation of a compartment and the compartment a
/// register of the refuel list measures from.
/// </summary>
[Collection("PPCC")]
public sealed class CompartmentJobsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so every test gets its own app, which
    /// `Dispose` ends.
    /// </summary>
    private readonly AppOnDevice _app = new();

    /// <summary>
    /// Logs in as the seeded driver and passes the login checks, so that every test starts on the
    /// tour list.
    /// </summary>
    public CompartmentJobsTests()
    {
        _app.WalkToLogin();
        Login("Karl Moser", "2222");
        // The cash count is typed, and the first two safety-check rows are ticked before the login
        // is played.
        Type("etLoginCheckCash", "150");
        Row("lvLoginSafetyCheck", 0);
        Row("lvLoginSafetyCheck", 1);
        Tap("btnLoginCheckPlay");
        // The tour list being shown marks the end of the login.
        Shown<Android.Views.ViewGroup>("tourlist_list");
    }

    /// <summary>
    /// Ends the test's app after the test.
    /// </summary>
    public void Dispose() => _app.Dispose();

    [Fact]
    public void The_compartment_a_sold_liquid_comes_from_is_picked_shown_on_the_line_and_booked_by_the_sale() => SellFromCompartment2();

    [Fact]
    public void A_sale_cancelled_from_the_receipts_books_its_quantity_back_into_its_compartment()
    {
        // The sale leaves compartment 2 at 1200 l, and the app returns to the stop list.
        SellFromCompartment2();
        Shown<Android.Views.View>("tour_list");
        PickFromDrawer("Receipts & payments");
        Row("lvReceipts", 0);
        Menu("action_dot");
        Menu("order_cancelsale");
        Tap("btnMessageBox1");
        // The cancellation adds a second booking: compartment 2 goes from 1200 back to 3000, which
        // is 1200 + 1800.
        Until(() => Ladung() == "2,1200;2,3000", "the cancellation puts the 1800 l back into compartment 2");
    }

    /// <summary>Sells 1800 l (or the quantity given) diesel at the first stop out of compartment 2 (the line shows it, the sale books it).</summary>
    private void SellFromCompartment2(int quantity = 1800)
    {
        // Opens the first tour and its first stop, and plays through the customer time log.
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        // The first product line is the diesel, and its quantity is typed over the ordered one.
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", quantity.ToString());
        Tap("btnProductDetailPlay");
        // `Play` becoming enabled is taken as the sign that compartment 2 was picked.
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled);
        Tap("Play");

        var lines = Shown<Android.Views.View>("orderproductmvxlinlay");
        // A line given a compartment shows it as a prefix, here `[C2]`.
        Until(() => Texts(lines).FirstOrDefault() == "[C2] Diesel", "the line shows its compartment");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // The booking left is 3000 minus the quantity: 1200 by default, or 0 when all 3000 l are
        // sold.
        Until(() => Ladung() == $"2,{3000 - quantity}", "the sale takes the diesel out of compartment 2");
    }

    [Fact]
    public void A_compartment_emptied_by_a_sale_takes_another_product_on_a_loading()
    {
        // Selling all 3000 l empties compartment 2, so it may take another product.
        SellFromCompartment2(3000);
        // The fourth stop of the tour is the loading this test books into.
        Row("tour_list", 3);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        AddHeatingOil("1000");
        BookLoadingInto("Compartment_2");
        // The bookings are the sale to 0 followed by the loading to 1000. The newest `tLadung`
        // row's `artID` must be `2`, the product id the heating oil has in the other checks of
        // this class.
        Until(() => Ladung() == "2,0;2,1000" && _app.Scalar("SELECT artID FROM tLadung ORDER BY id DESC LIMIT 1") == "2", "compartment 2 takes the 1000 l heating oil");

        // The next stop's sale takes heating oil from compartment 2, which it names so, and no diesel.
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        AddHeatingOil("400");
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled && DeviceProgram.Find("Heating oil, low sulphur") != null);
        // Going back and opening the diesel line then checks that compartment 2 is greyed out for
        // diesel.
        AppHost.Back();
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Until(() => !Shown<Android.Views.View>("Compartment_2").Enabled, "compartment 2 is not offered for diesel");
    }

    /// <summary>Adds heating oil with the quantity to the order's products and plays it onto the compartments tab.</summary>
    private static void AddHeatingOil(string quantity)
    {
        // Searches with "Heat", takes the first hit, types the quantity and plays it.
        Tap("Add product");
        Tap("Product search");
        Type("searchfield", "Heat");
        Row("product_list", 0);
        Type("etProductAmount", quantity);
        Tap("btnProductDetailPlay");
    }

    [Fact]
    public void A_line_the_sale_added_given_a_product_without_compartments_is_booked_without_the_compartments_tab_and_shows_no_compartment()
    {
        // The second stop gets 300 l of heating oil in compartment 3. Its third line is then
        // switched to the third product of the list, with a quantity of 2.
        Row("tourlist_list", 0);
        Row("tour_list", 1);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        AddHeatingOil("300");
        Tap("Compartment_3");
        Tap("Play");
        Row("orderproductmvxlinlay", 2);
        Tap("Product");
        Row("product_list", 2);
        Type("etProductAmount", "2");
        Tap("btnProductDetailPlay");
        // The order's `Play` becoming enabled shows the line needed no compartments tab.
        Until(() => Shown<Android.Views.View>("btnOrderProductPlay").Enabled, "AdBlue is booked on the products, no compartment asked");
        // Exactly two texts read plain "AdBlue", with no compartment prefix in front of either.
        Until(() => Texts(Shown<Android.Views.View>("orderproductmvxlinlay")).Count(t => t == "AdBlue") == 2, "the line shows no compartment of its heating oil");
    }

    [Fact]
    public void A_loading_books_no_compartment_that_takes_nothing()
    {
        // With trailer B attached, compartment 2 takes the whole 600 l. Picking the trailer's
        // compartment 1 afterwards leaves it nothing to take, so only one booking results: 3000 +
        // 600.
        AttachTrailer();
        OpenLoadingLine("600");
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled);
        BookLoadingInto("Compartment_1[1]");
        Until(() => Ladung() == "2,3600", "only compartment 2 takes the 600 l");
    }

    [Fact]
    public void A_loading_quantity_changed_on_the_product_tab_is_what_the_compartments_tab_books()
    {
        // Compartment 2 holds 3000 of 4000, so it has room for 1000 of the 1500, and 500 is shown
        // as left to place.
        OpenLoadingLine("1500");
        PickCompartment("Compartment_2", () => DeviceProgram.Find("500") != null);
        Tap("Product");
        // Changing the line to 850 on the product tab must replace the quantity the compartments
        // tab books, giving 3000 + 850.
        Type("etProductAmount", "850");
        Tap("btnProductDetailPlay");
        BookLoadingInto("Compartment_2");
        Until(() => Ladung() == "2,3850", "compartment 2 takes the 850 l typed last");
    }

    [Fact]
    public void A_loading_goes_into_an_empty_compartment_of_the_trailer()
    {
        // The trailer's compartment 1 is empty, so it is booked at exactly the 1500 l loaded.
        AttachTrailer();
        OpenLoadingLine("1500");
        BookLoadingInto("Compartment_1[1]");
        Until(() => Ladung() == "1,1500", "the trailer's empty compartment 1 takes the 1500 l");
    }

    [Fact]
    public void A_loading_line_split_over_two_compartments_opened_again_keeps_its_split()
    {
        // Counting compartment 1 at 4600 first leaves it room for only 400 of a 5000 total. That
        // count is the first booking.
        Count("Compartment_1", "Diesel", "4600");
        Shown<Android.Views.View>("Products");
        AppHost.Back();
        // Of the 850 l, compartment 1 takes 400, so 450 is left to place, and compartment 2 gets
        // that rest.
        OpenLoadingLine("850");
        PickCompartment("Compartment_1", () => DeviceProgram.Find("450") != null);
        PlayLoadingLineInto("Compartment_2");
        // Reopening the line must show the compartments, with `Play` enabled again, before the
        // loading is booked.
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Shown<Android.Views.View>("compartmentinfotestid");
        TapWhenEnabled("Play");
        Tap("btnOrderProductPlay");
        Tap("btnMessageBox1");
        // The bookings are the count to 4600, compartment 1 filled to 5000, and compartment 2 at
        // 3000 + 450.
        Until(() => Ladung() == "1,4600;1,5000;2,3450", "compartment 1 takes 400 l and compartment 2 the other 450 l");
    }

    [Fact]
    public void A_sale_line_split_over_two_compartments_opened_again_keeps_its_split()
    {
        // The first stop's diesel line is ordered at 2000 l, and the detail shows that quantity
        // before compartment 1 is picked.
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay"); // the ordered 2000 l
        PickCompartment("Compartment_1", () => DeviceProgram.Find("2000 L") != null);
        // Typing 1200 for compartment 1 leaves 800, which compartment 2 takes as the rest.
        TypeQuantity("1200", "800");
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled);
        Tap("Play");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Shown<Android.Views.View>("compartmentinfotestid");
        TapWhenEnabled("Play");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // The sale takes 5000 − 1200 = 3800 from compartment 1 and 3000 − 800 = 2200 from
        // compartment 2.
        Until(() => Ladung() == "1,3800;2,2200", "compartment 1 gives 1200 l and compartment 2 the other 800 l");
    }

    [Fact]
    public void A_loading_line_split_by_a_typed_quantity_is_booked_so_and_opened_again_is_changed_by_the_quantity_fields_list()
    {
        // Same start as the split loading: after the 4600 count, compartment 1 has room for 400 of
        // the 850.
        Count("Compartment_1", "Diesel", "4600");
        Shown<Android.Views.View>("Products");
        AppHost.Back();
        OpenLoadingLine("850");
        PickCompartment("Compartment_1", () => DeviceProgram.Find("450") != null);
        // Typing 300 for compartment 1 leaves 550 l, which compartment 2 takes when the line is
        // played.
        TypeQuantity("300", "550");
        PlayLoadingLineInto("Compartment_2");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        // Reopened, compartment 1 lists the 300 L it was given. Taking its room of 400 from that
        // list places 400 + 550 = 950 of 850.
        PickCompartment("Compartment_1", () => DeviceProgram.Find("300 L") != null);
        Row("300 L", 0);
        Until(() => DeviceProgram.Find("-100") != null, "the 400 l compartment 1 has room for, picked from the list, leave -100 l to place");
        PickCompartment("Compartment_2", () => DeviceProgram.Find("550 L") != null);
        // Setting compartment 2 to 450 brings the rest to 0, so the booking equals the untyped
        // split.
        TypeQuantity("450", "0");
        TapWhenEnabled("Play");
        Tap("btnOrderProductPlay");
        Tap("btnMessageBox1");
        Until(() => Ladung() == "1,4600;1,5000;2,3450", "compartment 1 takes the 400 l picked and compartment 2 the 450 l typed last");
    }

    [Fact]
    public void A_typed_quantity_is_held_to_the_compartments_room_and_a_tap_with_too_much_placed_gives_nothing()
    {
        // The trailer is attached so that its empty compartment 1 can be tapped while too much is
        // already placed.
        AttachTrailer();
        OpenLoadingLine("600");
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled);
        // Compartment 2 (3000 of 4000) has room for 1000: 1500 typed is held to it, 400 l more than the line's 600.
        TypeQuantity("1500", "-400");
        // With 1000 placed against a line of 600, tapping the trailer's compartment gives it 0 L.
        PickCompartment("Compartment_1[1]", () => DeviceProgram.Find("0 L") != null);
        PickCompartment("Compartment_2", () => DeviceProgram.Find("1000 L") != null);
        // Compartment 2 is reopened at its 1000 L and typed down to 600, which leaves nothing to
        // place.
        TypeQuantity("600", "0");
        BookLoadingInto("Compartment_2");
        Until(() => Ladung() == "2,3600", "compartment 2 takes the 600 l, the trailer's compartment 1 nothing");
    }

    [Fact]
    public void Product_moved_from_one_compartment_into_another_is_booked_on_both()
    {
        // 500 l leaves compartment 1 (5000 → 4500) and enters compartment 2 (3000 → 3500).
        Transfer("inventory_compartment_transfer_product", "Compartment_1", "Compartment_2", "3000", "500");
        Until(() => Ladung() == "1,4500;2,3500", "the transfer leaves compartment 1 and enters compartment 2");
        // The stored measuring data carries the meter number 17 that `Transfer` types, as its
        // second value.
        Assert.Equal("3 17", Messdaten());
    }

    [Fact]
    public void Product_transferred_from_the_tapped_compartment_is_booked_on_both()
    {
        // 300 l goes from compartment 2 (3000 → 2700) to compartment 1 (5000 → 5300).
        Transfer("inventory_transfer_product_from", "Compartment_2", "Compartment_1", "5000", "300");
        Until(() => Ladung() == "2,2700;1,5300", "the transfer leaves compartment 2 and enters compartment 1");
    }

    [Fact]
    public void A_source_picked_on_the_transfers_source_tab_is_played_and_booked()
    {
        // The source is picked on the transfer's own source tab rather than before the menu item.
        // The second message-box button then goes on without a register.
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_compartment_transfer_product");
        PickCompartment("Compartment_2", () => DeviceProgram.Find("3000") != null);
        TapWhenEnabled("Play");
        Tap("btnMessageBox2");
        TapWhenEnabled("Play");
        PickCompartment("Compartment_1", () => DeviceProgram.Find("5000") != null);
        // 800 l goes from compartment 2 (3000 → 2200) to compartment 1 (5000 → 5800), with meter
        // number 6.
        Type("etTransferQuantity", "800");
        Type("etTransferMeterNumber", "6");
        TapWhenEnabled("Play");
        Tap("btnMessageBox1");
        Until(() => Ladung() == "2,2200;1,5800", "the transfer leaves the picked compartment 2 and enters compartment 1");
    }

    [Fact]
    public void The_line_emptied_into_another_compartment_is_booked_on_both()
    {
        // 200 l of the line's product moves from compartment 1 (→ 4800) to compartment 2 (→ 3200).
        Transfer("inventory_compartment_transfer_line", "Compartment_1", "Compartment_2", "3000", "200");
        Until(() => Ladung() == "1,4800;2,3200", "the line's product leaves compartment 1 and enters compartment 2");
    }

    [Fact]
    public void Product_transferred_with_the_register_books_what_the_register_measured()
    {
        // Here the first message-box button is taken, and the register's delivery list is shown.
        OpenTransfer("inventory_transfer_product_from", "Compartment_2");
        Tap("btnMessageBox1");
        var received = Shown<Android.Views.ViewGroup>("measuringsystemreceivelist");
        Until(() => Texts(received).Contains("3000"), "the register's delivery out of compartment 2 is listed");
        Tap("Ok");
        // Play is enabled by the register's quantity while its step still ends, and a tap till then is ignored.
        Until(() =>
        {
            // The destination tab's own button turning disabled is taken as the sign that the tab
            // is showing. Until then the tap is repeated.
            TapWhenEnabled("Play");
            return SpinWait.SpinUntil(() => !Shown<Android.Views.View>("Destination").Enabled, TimeSpan.FromSeconds(5));
        }, "the destination tab is shown");
        // Compartment 1 should show 8000, that is 5000 plus the register's 3000. The quantity and
        // meter fields come filled from the register.
        PickCompartment("Compartment_1", () => DeviceProgram.Find("8000") != null);
        Assert.Equal(("3000", "1"), (Shown<TextView>("etTransferQuantity").Text, Shown<TextView>("etTransferMeterNumber").Text));
        TapWhenEnabled("Play");
        Tap("btnMessageBox1");
        Until(() => Ladung() == "2,0;1,8000", "the register's quantity leaves compartment 2 and enters compartment 1");
        // The measuring data holds one entry, whose second value is the meter number 1 from the
        // register.
        Assert.Equal("8 1", Messdaten());
    }

    [Fact]
    public void The_counted_quantity_of_a_compartment_is_booked_and_the_products_show_it()
    {
        // Compartment 3 is counted at 2900 l of heating oil.
        Count("Compartment_3", "Heating oil", "2900");

        Tap("Products");
        var products = Shown<ListView>("lvInventoryProducts");
        // On the products list, the fourth and fifth texts are the product's name and its on-board
        // quantity.
        Until(() => Texts(products).Skip(3).Take(2).SequenceEqual(new[] { "Heating oil, low sulphur", "2900" }), "the heating oil counted is on board");
    }

    [Fact]
    public void A_compartment_picked_for_counting_leaves_the_truck_listed_once()
    {
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        PickCompartment("Compartment_1", () => DeviceProgram.Find("Diesel") != null);
        // The pick sets the truck again: it replaces the truck's holder, not adds a second one.
        Assert.Single(Shown<DortaRia.Droid.ViewHelpers.Controls.CompartmentView.CompartmentInfoView>("compartmentinfotestid").CompartmentHolderList);
    }

    [Fact]
    public void A_compartment_counted_from_the_tour_list_after_the_tour_info_is_booked_without_a_tour()
    {
        // Opening a tour and going back, then opening and closing the tour info, leaves the app on
        // the tour list with no tour open.
        Row("tourlist_list", 0);
        Shown<Android.Views.View>("tour_list");
        AppHost.Back();
        Tap("btnTourInfo");
        Tap("backarrowbutton");
        Until(() => DeviceProgram.Find("tourinfo_list") == null, "the tour info is closed");
        Count("Compartment_3", "Heating oil", "2900");
        // The count must be booked for compartment 3 under tour id 0.
        Until(() => _app.Scalar("SELECT group_concat(compartmentID || ',' || tourID) FROM tLadung WHERE sessID > 0") == "3,0", "the count is booked under tour 0, as on the tour list");
    }

    [Fact]
    public void A_register_of_the_refuel_list_is_given_the_compartment_it_measures_from()
    {
        // Opens the first tour's stop named North Quarry and its registers, then asks for the
        // compartment the register measures from.
        Row("tourlist_list", 0);
        Tap("North Quarry");
        Tap("Registers");
        Tap("btnRegisterCompartment");
        var choices = Shown<ListView>("lvListSelection");
        // Each choice names its vehicle followed by the compartment number.
        Until(() => Texts(choices).Contains("Tanker 1 3"), "the compartments are named with their vehicle");
        // The third choice is compartment 3, and the register takes that compartment's product,
        // heating oil.
        Row("lvListSelection", 2);
        Tap("btnOk");
        var registers = Shown<ListView>("lvRegisterInventoryConfig");
        Until(() => Texts(registers).Contains("Heating oil, low sulphur"), "the register takes compartment 3's product");
        TapWhenEnabled("Play");

        Shown<Android.Views.View>("Add equipment");
        // Reads the single register configuration from the app's resolved work context, to check
        // the vehicle, compartment and product ids that were stored.
        var config = DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>().Osr.RegisterInventoryConfigManager.AllRegisterInventoryConfigs.Single();
        Assert.Equal((11, 3, 2), (config.SelectedCompartment.VehicleId, config.SelectedCompartment.Id, config.InventoryProduct.ProductId));

        // Started again, the app resumes on the refuel list with the choice kept.
        StartAgain();
        // After the restart, the refuel list is shown again and the configuration still holds
        // compartment 3.
        Shown<Android.Views.View>("Add equipment");
        config = DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>().Osr.RegisterInventoryConfigManager.AllRegisterInventoryConfigs.Single();
        Assert.Equal(3, config.SelectedCompartment.Id);
    }

    [Fact]
    public void The_compartment_an_equipment_is_refuelled_from_is_booked_by_the_child_orders_sale()
    {
        // Opens the refuel list of the first tour's North Quarry stop, which must accept a scanned
        // equipment code.
        Row("tourlist_list", 0);
        Tap("North Quarry");
        Shown<Android.Views.View>("Add equipment");
        Assert.True(SpinWait.SpinUntil(() => AppHost.Scan("EQ-1001"), Wait), "the refuel list enables the scanner");
        // The equipment is given the first compartment and 150 l.
        Tap("Compartment");
        Row("lvListSelection", 0);
        Tap("btnOk");
        Type("etDataFieldDecimal", "150");
        Tap("btnEquipmentDetailsPlay");
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay") == null, "the details' Play is gone, the refuel list's is tapped");
        // Plays the refuel list and then walks through the child order's sale, up to the
        // signature.
        foreach (var id in new[] { "Play", "btnOrderPlay", "btnCustomerTimeLogFinish", "btnOrderProductPlay", "btnPrintSaleCash", "Customer not present", "btnSignaturePlay" })
            Tap(id);
        // The sale takes 150 l out of compartment 1: 5000 − 150 = 4850.
        Until(() => Ladung() == "1,4850", "the sale takes the diesel out of compartment 1");
    }

    [Fact]
    public void A_trailer_attached_shows_its_compartments_beside_the_trucks()
    {
        AttachTrailer();
        PickFromDrawer("Transfer");
        Tap("Compartments");
        var holders = Shown<Android.Views.ViewGroup>("compartmentinfotestid");
        // The compartments view holds one holder for the truck and one for the trailer.
        Until(() => holders.ChildCount == 2, "the truck and the trailer are shown");
        // The trailer's holder shows its two compartments.
        Assert.Equal(2, ((Android.Views.ViewGroup)holders.GetChildAt(1)).ChildCount);
    }

    [Fact]
    public void A_trailer_swapped_on_the_tour_list_replaces_the_attached_one()
    {
        AttachTrailer();
        Menu("action_dot");
        Menu("tourlist_menu_trailer");
        var trailers = Shown<ListView>("lvVehicles");
        // The list offers both trailers, and trailer B is already ticked as attached.
        Until(() => trailers.ChildCount == 2 && Texts(Shown<ListView>("lvSelectedVehicles")).Contains("Trailer B"), "the attached trailer B is offered ticked");
        // Picks the first row, trailer A, in place of B.
        Assert.True(AppHost.PickRow(trailers, 0));
        Tap("btnOk");
        // One setup row is left, for trailer A with sequence 1, because the swap replaces B rather
        // than adding A.
        Until(() => _app.Scalar("SELECT group_concat(trailerKfzID || ',' || sequenceNo) FROM tDeviceTrailerSetup") == "21,1", "trailer A takes trailer B's place");
    }

    [Fact]
    public void A_trailer_removed_on_the_compartments_tab_is_logged_as_removed()
    {
        // Attaches trailer B, then removes it from the compartments tab's menu and confirms.
        AttachTrailer();
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_remove_trailer");
        Row("lvVehicles", 0);
        Tap("btnOk");
        Tap("btnMessageBox1");
        // tDeviceTrailerSetupLog.state: 1 Added, 2 Removed (DeviceTrailerSetupLogState; 0 is Unchanged).
        Until(() => _app.Scalar("SELECT group_concat(state) FROM tDeviceTrailerSetupLog") == "1,2", "the removal is logged as Removed");
    }

    [Fact]
    public void A_trailer_attached_after_a_removal_takes_the_place_after_the_last_one_attached()
    {
        AttachTrailer();
        PickFromDrawer("Transfer");
        Tap("Compartments");
        // Runs a command script on the device: it adds trailer A and then removes trailer B. The
        // script's output is written to a `StringWriter` that is never read.
        DeviceProgram.Run(new StringReader("menu action_dot\nmenu inventory_add_trailer\nrow lvVehicles 0\ntap btnOk\n"
            + "menu action_dot\nmenu inventory_remove_trailer\nrow lvVehicles 0\ntap btnOk\ntap btnMessageBox1\n"), new StringWriter());
        // Trailer A keeps sequence 2, which it got as the second trailer attached, after trailer B
        // is removed.
        Until(() => _app.Scalar("SELECT group_concat(trailerKfzID || ',' || sequenceNo) FROM tDeviceTrailerSetup") == "21,2", "trailer A stays second, B is removed");
        DeviceProgram.Run(new StringReader("menu action_dot\nmenu inventory_add_trailer\nrow lvVehicles 0\ntap btnOk\n"), new StringWriter());
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tDeviceTrailerSetup") == "2", "trailer B is attached again");
        // Trailer B, attached again, gets sequence 3, the place after the last trailer attached,
        // rather than its freed place 1.
        Assert.Equal("22,3", _app.Scalar("SELECT trailerKfzID || ',' || sequenceNo FROM tDeviceTrailerSetup WHERE trailerKfzID = 22"));
    }

    [Fact]
    public void A_refuelled_equipment_opened_again_shows_the_compartment_of_its_line()
    {
        // Opens the refuel list of the first tour's North Quarry stop.
        Row("tourlist_list", 0);
        Tap("North Quarry");
        // Scans the equipment, gives it the second compartment and 150 l, and plays the details.
        DeviceProgram.Run(new StringReader("scan EQ-1001\ntap Compartment\nrow lvListSelection 1\ntap btnOk\ntype etDataFieldDecimal 150\ntap btnEquipmentDetailsPlay\n"), new StringWriter());
        Shown<Android.Views.View>("Add equipment");
        // Scanning the same equipment again reopens its details.
        DeviceProgram.Run(new StringReader("scan EQ-1001\n"), new StringWriter());
        // The details show compartment 2 with 3000 − 150 = 2850 L left.
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is Android.Views.ViewGroup details && Texts(details).Contains("2850 L"),
            "the booked line's compartment 2 is shown with what it has left");
    }

    [Fact]
    public void Started_again_in_Karls_session_the_inventory_has_his_compartments()
    {
        // After a restart in the same session, the compartments tab must still show the
        // compartment holders.
        StartAgain();
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Shown<Android.Views.View>("compartmentinfotestid");
    }

    [Fact]
    public void The_vehicle_inspection_names_the_vehicle_and_its_plate_as_text_not_markup()
    {
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_vehicleInspection");
        var header = Shown<ListView>("lvSafetyCheck").Parent as Android.Views.View;
        // The header must end with the vehicle name and a line break before the plate, as plain
        // text.
        Until(() => Texts(header).First().EndsWith(" Tanker 1\nLicense Plate:HF-101"), "the header is styled text");
    }

    private void StartAgain()
    {
        // Resets the device host and clears the setup singleton, so that `Boot` builds a new setup
        // as a fresh process would.
        AppHost.Reset();
        MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.ClearSingleton();
        // A new process has no active data registered yet.
        DortaRia.Core.FvRegistry.Register<DortaRia.Core.FVDB.Helper.ActiveDataInfo>(null);
        // Boots the app again, after the active data registration was cleared.
        _app.Boot();
    }

    /// <summary>Moves the quantity from one compartment into another by the compartments tab's menu item, without a register (the destination tab shows what the destination holds once it is picked).</summary>
    private static void Transfer(string menuItem, string source, string destination, string destinationHolds, string quantity)
    {
        // The second message-box button goes on without a register.
        OpenTransfer(menuItem, source);
        Tap("btnMessageBox2");
        TapWhenEnabled("Play");
        // The destination counts as picked once the quantity it holds is shown.
        PickCompartment(destination, () => DeviceProgram.Find(destinationHolds) != null);
        Type("etTransferQuantity", quantity);
        // Meter number 17 is what
        // `Product_moved_from_one_compartment_into_another_is_booked_on_both` later finds in the
        // measuring data.
        Type("etTransferMeterNumber", "17");
        TapWhenEnabled("Play");
        Tap("btnMessageBox1");
        // Waits for the compartments view again, the sign that the transfer has closed.
        Shown<Android.Views.View>("compartmentinfotestid");
    }

    /// <summary>Opens the transfer from the compartment by the compartments tab's menu item and plays its source tab (the register question follows).</summary>
    private static void OpenTransfer(string menuItem, string source)
    {
        PickFromDrawer("Transfer");
        Tap("Compartments");
        // The source counts as picked once its product, diesel, is shown.
        PickCompartment(source, () => DeviceProgram.Find("Diesel") != null);
        Menu("action_dot");
        Menu(menuItem);
        TapWhenEnabled("Play");
    }

    /// <summary>Attaches trailer B (HF-T22) from the tour list.</summary>
    private void AttachTrailer()
    {
        // The second row of the vehicle list is trailer B.
        Menu("action_dot");
        Menu("tourlist_menu_trailer");
        Row("lvVehicles", 1);
        Tap("btnOk");
        // Waits for exactly one setup row and no open dialog, so that the next step acts on the
        // tour list.
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tDeviceTrailerSetup") == "1" && AppHost.TopDialog == null, "trailer B is attached");
    }

    /// <summary>Opens the loading L-0007's diesel line with the quantity and plays it onto the compartments tab.</summary>
    private static void OpenLoadingLine(string quantity)
    {
        Row("tourlist_list", 0);
        // The fifth stop of the first tour is the loading L-0007.
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", quantity);
        Tap("btnProductDetailPlay");
    }

    /// <summary>Counts the compartment's quantity by the inventory's stock reconciliation (the compartment tapped shows its product).</summary>
    private static void Count(string compartment, string product, string quantity)
    {
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        // The compartment counts as picked once its product name is shown.
        PickCompartment(compartment, () => DeviceProgram.Find(product) != null);
        Type("etCompartmentQuantity", quantity);
        TapWhenEnabled("Play");
    }

    /// <summary>Picks the compartment for the whole quantity, plays the line with the supervisor's consent and books the loading.</summary>
    private static void BookLoadingInto(string compartment)
    {
        // Once the line is played, the order's `Play` and the first message-box button book it.
        PlayLoadingLineInto(compartment);
        Tap("btnOrderProductPlay");
        Tap("btnMessageBox1");
    }

    /// <summary>Picks the compartment for the rest of the quantity and plays the line with the supervisor's consent.</summary>
    private static void PlayLoadingLineInto(string compartment)
    {
        // Waits for `Play` to be enabled after the pick, so the rest has been assigned.
        PickCompartment(compartment, () => Shown<Android.Views.View>("Play").Enabled);
        Tap("Play");
        Type("supervisor_authorization_dialog_driver_id", "Karl Moser");
        // The password is typed only after the autocomplete has resolved the driver, so the
        // consent is tied to a chosen person.
        Until(() => Shown<MvvmCross.Platforms.Android.Binding.Views.MvxAutoCompleteTextView>("supervisor_authorization_dialog_driver_id").SelectedObject != null, "the supervisor is picked");
        Type("Password", "2222");
        Tap("Ok");
    }

    /// <summary>The session's compartment bookings (compartment, quantity after) in order.</summary>
    private string Ladung() => _app.Scalar("SELECT group_concat(compartmentID || ',' || CAST(compartmentInventory AS INTEGER), ';') FROM "
        + "(SELECT * FROM tLadung WHERE sessID > 0 ORDER BY id)");

    /// <summary>The measuring data stored (type, receipt) in order.</summary>
    private string Messdaten() => _app.Scalar("SELECT group_concat(typ || ' ' || receiptID, ';') FROM (SELECT * FROM tMessdaten ORDER BY id)");

    /// <summary>Taps the compartment (once the screen has settled, again if the screen was rebuilt) until it is picked.</summary>
    private static void PickCompartment(string compartment, Func<bool> picked) => Until(() =>
    {
        // Waits for the UI to settle before each tap, so that the tap reaches the current view and
        // not one about to be rebuilt.
        AppHost.WaitForIdle();
        AppHost.Tap(Shown<Android.Views.View>(compartment));
        // A tap toggles the compartment: the next one waits until this one had time to show.
        return SpinWait.SpinUntil(() => { AppHost.WaitForIdle(); return picked(); }, TimeSpan.FromSeconds(5));
    }, $"{compartment} is picked");

    /// <summary>Types the picked compartment's quantity into the field after the Blend button, until the rest to place shows.</summary>
    private static void TypeQuantity(string quantity, string rest)
    {
        // Types through a device command script into the field that follows the Blend button.
        DeviceProgram.Run(new StringReader($"type Blend {quantity}\n"), new StringWriter());
        // Waits until the given rest to place is shown. For example, 850 with 300 typed shows 550.
        Until(() => DeviceProgram.Find(rest) != null, $"{rest} is left to place");
    }

    /// <summary>Taps the view once it is enabled (a Play waits for what it needs).</summary>
    private static void TapWhenEnabled(string name)
    {
        // Waits for the named view to be enabled before tapping it. An earlier tap could otherwise
        // be lost.
        Until(() => Shown<Android.Views.View>(name).Enabled, $"{name} is enabled");
        Tap(name);
    }

    [Fact]
    public void A_compartment_given_diesel_by_a_loadings_line_is_not_offered_for_its_heating_oil_line()
    {
        // Empties compartment 2 by a sale, then on the loading stop gives its diesel line
        // compartment 2.
        SellFromCompartment2(3000);
        Row("tour_list", 3);
        Tap("btnOrderPlay");
        Tap("btnCustomerTimeLogFinish");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        PickCompartment("Compartment_2", () => Shown<Android.Views.View>("Play").Enabled);
        Tap("Play");
        AddHeatingOil("1000");
        // Once the diesel line has claimed the empty compartment 2, the new heating-oil line must
        // not be offered it.
        Until(() => !Shown<Android.Views.View>("Compartment_2").Enabled, "compartment 2, given the diesel line's 3000 l, is not offered for heating oil");
    }

    [Fact]
    public void An_empty_trailer_compartment_is_counted_with_the_product_picked_for_it()
    {
        PickHeatingOilForTrailerCompartment1();
        // The name of the picked product must appear above the picker as soon as it is picked.
        Until(() => DeviceProgram.Find("Heating oil") != null, "the picked product's name is shown above the picker at once");
        Type("etCompartmentQuantity", "500");
        TapWhenEnabled("Play");
        // The single booking of the session must be vehicle 22 (trailer B), product 2, at 500 l.
        Until(() => _app.Scalar("SELECT kfzID || ',' || artID || ',' || CAST(compartmentInventory AS INTEGER) FROM tLadung WHERE sessID > 0") == "22,2,500",
            "500 l of heating oil are booked into trailer B's compartment 1");
    }

    [Fact]
    public void An_empty_trailer_compartment_counted_stays_shown_as_picked_once_given_its_product()
    {
        PickHeatingOilForTrailerCompartment1();
        Type("etCompartmentQuantity", "500");
        // The trailer's other empty compartment has no heating oil, so it is greyed out.
        Until(() => !Shown<Android.Views.View>("Compartment_2[1]").Enabled, "the trailer's other empty compartment, without heating oil, is greyed");
        // On failure, the message carries a dump of the screen.
        Assert.True(Shown<Android.Views.View>("Compartment_1[1]").Enabled, $"the counted compartment is shown disabled:\n{DeviceProgram.Screen()}");
    }

    /// <summary>Attaches trailer B and, on the compartments' stock reconciliation, picks heating oil for its empty compartment 1.</summary>
    private void PickHeatingOilForTrailerCompartment1()
    {
        // The product picker becoming enabled marks the empty trailer compartment as picked. Its
        // second entry is heating oil.
        AttachTrailer();
        PickFromDrawer("Transfer");
        Tap("Compartments");
        Menu("action_dot");
        Menu("inventory_stock_reconciliation");
        PickCompartment("Compartment_1[1]", () => Shown<Android.Views.View>("spCompartmentProduct").Enabled);
        Tap("spCompartmentProduct");
        Row("spCompartmentProduct", 1);
    }
}
