/*
 * Drives tour T-0001 on the device through its equipment site and through a delivery that the
 * customer authorises. Screens are checked through Texts and the device program's Find, and the
 * device database through the app's Scalar. OpenStop opens the first tour and taps a named stop,
 * and ScanOnTheRefuelList adds the walk to the tour list and a scan on North Quarry's refuel list.
 * RefuelAndLeaveTheSiteForTheStops books 150 l and backs out to the stops, and most tests build on
 * these helpers. Longer tap sequences go as script lines to DeviceProgram.Run, and several tests
 * restart the app midway to check that bookings and open details survive.
 */
using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// Tour T-0001's OSR site (North Quarry, its child order for Quarry Plant Hire with two pieces of equipment) and
/// Harbour Hospital, whose delivery the customer authorises first.
/// </summary>
[Collection("PPCC")]
public sealed class EquipmentJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    /// <summary>Opens the tour and taps the stop with the name.</summary>
    private static void OpenStop(string name)
    {
        // The first tour row is always picked, so the stop must belong to that tour.
        Assert.True(AppHost.PickRow(Shown<View>("tourlist_list"), 0));
        var stops = Shown<ViewGroup>("tour_list");
        Until(() => Texts(stops).Contains(name), $"{name} is listed");
        // The index is searched among the rows once the name shows, so the stop need not sit at a
        // fixed position.
        var row = Enumerable.Range(0, stops.ChildCount).First(i => Texts(stops.GetChildAt(i)).Contains(name));
        // On failure the message carries the row and a dump of the screen.
        Assert.True(AppHost.PickRow(stops, row), $"row {row}:\n{DeviceProgram.Screen()}");
    }

    /// <summary>Scans the code on North Quarry's refuel list.</summary>
    private void ScanOnTheRefuelList(string code)
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Shown<View>("main_content_frame");
        // Scan returns false until the refuel list has enabled the scanner, so it is retried until
        // Wait runs out; true means the app took the code.
        Assert.True(SpinWait.SpinUntil(() => AppHost.Scan(code), Wait), "the refuel list enables the scanner");
    }

    [Fact]
    public void The_OSR_site_opens_its_refuel_list_with_site_product_and_total()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Shown<View>("main_content_frame");
        // The refuel list's first three texts are the site, its product and the total, and a total
        // of 0 means nothing is booked yet.
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "0" }),
            "the refuel list shows the site, its product and the total");
    }

    [Fact]
    public void The_refuel_lists_register_comes_to_its_run_position_under_the_progress_dialog()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Until(() => DeviceProgram.Find("CheckRunPosition") != null, "the progress dialog lists the register coming to its run position");
        // Single fails unless the site has exactly one enabled register; its config is watched
        // until it is connected and in its run position.
        var register = DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>().Osr.EnabledRegisterInventoryConfigs.Single().RegisterConfig;
        Until(() => AppHost.TopDialog == null && register.IsConnected && register.WorkflowState == DortaRia.Core.Messsystem.RegisterWorkflowState.IsInRunPosition,
            "the dialog closes with the register in its run position");
    }

    [Fact]
    public void Back_under_the_progress_leads_to_the_site_order_whose_Play_returns_to_the_refuel_list()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Until(() => DeviceProgram.Find("CheckRunPosition") != null, "the progress dialog shows");
        // back is sent while the progress dialog shows and leads to the site order, whose Play
        // must reopen the refuel list.
        DeviceProgram.Run(new StringReader("back\ntap btnOrderPlay\n"), new StringWriter());
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "0" }),
            "the site order's Play opens the refuel list again");
    }

    [Fact]
    public void Left_for_the_stops_the_site_leaves_a_new_orders_search_its_new_customer()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        // The register must be ready before the test leaves; two Backs return to the stops, and
        // from there a new order's plus must open the new customer form.
        Until(() => AppHost.TopDialog == null && DeviceProgram.Find("Add equipment") != null, "the refuel list, its register ready");
        AppHost.Back();
        Shown<View>("btnOrderPlay");
        AppHost.Back();
        DeviceProgram.Run(new StringReader("tap btnTourNew\ntap btnTourNewOrder\nmenu action_plus\n"), new StringWriter());
        Shown<View>("etNewCustomerName");
    }

    [Fact]
    public void The_refuel_lists_Scan_button_reads_an_equipment_with_the_camera()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Until(() => AppHost.TopDialog == null && AppHost.Scanner != null, "the refuel list enables the scanner");
        // The laser scanner is kept so that the wait can see the camera scanner replace it after
        // Scan is tapped.
        var laser = AppHost.Scanner;
        Tap("Scan");
        Until(() => AppHost.Scanner != laser, "the camera scan runs");
        Assert.True(AppHost.Scan("EQ-1002"));
        // The details are found as the parent of their Play button, and their texts must name the
        // generator that EQ-1002 belongs to.
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("Generator G-2"), "the generator's details");
    }

    [Fact]
    public void The_equipment_details_Scan_button_switches_to_the_equipment_the_camera_reads()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        Until(() => AppHost.TopDialog == null && DeviceProgram.Find("Add equipment") != null, "the refuel list, its register ready");
        Assert.True(SpinWait.SpinUntil(() => AppHost.Scan("EQ-1001"), Wait));
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("Excavator EX-7"), "the excavator's details");
        // The scanner active on the excavator's details is kept so that the wait sees the camera
        // scanner take over.
        var before = AppHost.Scanner;
        Tap("Scan");
        Until(() => AppHost.Scanner != before && AppHost.Scanner != null, "the camera scan runs");
        Assert.True(AppHost.Scan("EQ-1002"));
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("Generator G-2"), "the generator's details");
        Type("etDataFieldDecimal", "150");
        Tap("btnEquipmentDetailsPlay");
        // The 150 is booked on the generator, so a total of 150 proves that the excavator's
        // details were replaced and not booked.
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the generator's details replaced the excavator's: Play returns to the refuel list with the quantity in its total");
    }

    [Fact]
    public void A_scanned_equipment_is_refuelled_and_counts_in_the_refuel_list_total()
    {
        ScanOnTheRefuelList("EQ-1001");
        var play = Shown<View>("btnEquipmentDetailsPlay");
        Assert.Contains("Excavator EX-7", Texts(play.Parent as ViewGroup));
        Assert.Equal(new[] { "LiquidControlsLcr2", "", "" }, Texts(Shown<ViewGroup>("lvEquipmentRegisters")));
        Type("etDataFieldDecimal", "150");
        Tap("btnEquipmentDetailsPlay");
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the refuelled quantity counts in the total");
    }

    [Fact]
    public void Play_sells_the_refuelled_equipment_on_its_child_order_then_closes_the_site()
    {
        ScanOnTheRefuelList("EQ-1001");
        // The script books 150 on the excavator, scans the generator and books 80 on it, so the
        // site ends with two lines.
        DeviceProgram.Run(new StringReader("type etDataFieldDecimal 150\ntap btnEquipmentDetailsPlay\nscan EQ-1002\ntype etDataFieldDecimal 80\n"
            + "tap btnEquipmentDetailsPlay\n"), new StringWriter());
        // Run returns once the script is sent, so the test waits for the details to close before
        // the next script needs the refuel list.
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay") == null, "the details' Play is gone, the refuel list's is tapped");
        // The script plays the refuel list, the order and the product, prints for cash, records
        // the customer as absent, confirms the signature, then plays the site again and confirms
        // its closing.
        DeviceProgram.Run(new StringReader("tap Play\ntap btnOrderPlay\ntap btnOrderProductPlay\ntap btnPrintSaleCash\ntap Customer not present\n"
            + "tap btnSignaturePlay\ntap North Quarry\ntap Play\ntap btnMessageBox1\n"), new StringWriter());
        // Polling the order's state lets the closing finish before the sale is read.
        Until(() => _app.Scalar("SELECT state FROM tBestellung WHERE id = 3") == "2", "the site order is closed");
        // The lines ordered by entry give tank and whole quantity, 1:150 and 2:80, so each
        // equipment got its own line.
        Assert.Equal("1:150,2:80", _app.Scalar("SELECT group_concat(tanknr || ':' || CAST(Menge AS INTEGER)) FROM (SELECT * FROM tVerkauflinie ORDER BY eintrag)"));
        // The sale must carry customer 5 and order 4, and order 4 must be in state 2 pointing to
        // that sale, so the child order holds the sale.
        Assert.Equal("5,4|2,1", _app.Scalar("SELECT (SELECT kundenID || ',' || bestellID FROM tVerkauf) || '|' || state || ',' || verkaufID FROM tBestellung WHERE id = 4"));
        Assert.DoesNotContain("North Quarry", Texts(Shown<ViewGroup>("tour_list")));
    }

    [Fact]
    public void An_equipment_left_open_resumes_after_a_restart_and_its_quantity_counts_in_the_total()
    {
        ScanOnTheRefuelList("EQ-1001");
        // The excavator gets 75, and the generator's details are left open when the app restarts.
        DeviceProgram.Run(new StringReader("type etDataFieldDecimal 75\ntap btnEquipmentDetailsPlay\nscan EQ-1002\n"), new StringWriter());
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("Generator G-2"), "the generator's details");
        _app.Restart();
        Type("etDataFieldDecimal", "30");
        Tap("btnEquipmentDetailsPlay");
        // The resumed generator's 30 adds to the excavator's 75, giving 75 + 30 = 105.
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "105" }), "the resumed equipment's 30 l count with the 75 l");
    }

    [Fact]
    public void A_site_left_for_the_stops_after_a_restart_keeps_its_refuelled_quantity()
    {
        ScanOnTheRefuelList("EQ-1001");
        DeviceProgram.Run(new StringReader("type etDataFieldDecimal 150\ntap btnEquipmentDetailsPlay\n"), new StringWriter());
        _app.Restart();
        // The restart comes back to the refuel list; once the register is ready, the site is left
        // and reopened from the stops.
        Until(() => AppHost.TopDialog == null && DeviceProgram.Find("Add equipment") != null, "the refuel list, its register ready");
        AppHost.Back();
        Shown<View>("btnOrderPlay");
        AppHost.Back();
        Tap("North Quarry");
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the site opened again from the stops keeps the 150 l");
    }

    /// <summary>Refuels EX-7 with 150 l on North Quarry's refuel list and leaves the site for the stops.</summary>
    private void RefuelAndLeaveTheSiteForTheStops()
    {
        ScanOnTheRefuelList("EQ-1001");
        DeviceProgram.Run(new StringReader("type etDataFieldDecimal 150\ntap btnEquipmentDetailsPlay\n"), new StringWriter());
        // Waiting for the total and for no dialog ensures the booking is stored before the Backs
        // leave the site.
        Until(() => AppHost.TopDialog == null && Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the 150 l in the total");
        AppHost.Back();
        Shown<View>("btnOrderPlay");
        AppHost.Back();
        Shown<View>("tour_list");
    }

    [Fact]
    public void A_site_left_for_the_stops_keeps_its_refuelled_quantity_when_another_stop_is_skipped()
    {
        RefuelAndLeaveTheSiteForTheStops();
        Assert.True(AppHost.Swipe(Shown<View>("tour_list"), 0, true));
        Tap("btnMessageBox1");
        // Swiping the first stop and confirming skips it; polling that order's state lets the skip
        // finish before the site is reopened.
        Until(() => _app.Scalar("SELECT state FROM tBestellung WHERE id = 1") == "1", "Lakeside Farm's order is skipped");
        Thread.Sleep(500);
        Tap("North Quarry");
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the stops read again after the skip keep the site's 150 l");
    }

    [Fact]
    public void A_site_left_for_the_stops_keeps_its_refuelled_quantity_after_a_restart_there()
    {
        RefuelAndLeaveTheSiteForTheStops();
        _app.Restart();
        Tap("North Quarry");
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the stops restored keep the site's 150 l");
    }

    [Fact]
    public void A_site_left_for_the_stops_keeps_its_refuelled_quantity_after_another_tour_is_opened()
    {
        RefuelAndLeaveTheSiteForTheStops();
        AppHost.Back();
        Tap("New tour");
        // The new tour is listed first, so row 0 opens it, and its stops must not include North
        // Quarry.
        Until(() => Texts(Shown<ViewGroup>("tourlist_list")).Contains("-1"), "the new tour is listed");
        Row("tourlist_list", 0);
        Until(() => DeviceProgram.Find("North Quarry") == null && DeviceProgram.Find("btnTourPlay") != null, "the new tour's stops");
        AppHost.Back();
        // The original tour now sits at row 1 and is opened again to reach the site.
        Row("tourlist_list", 1);
        Tap("North Quarry");
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "150" }),
            "the tour opened again keeps the site's 150 l");
    }

    [Fact]
    public void Add_equipment_finds_the_customer_lists_its_equipment_and_adds_a_new_one()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        var output = new StringWriter();
        // One writer collects the output of both scripts; searching Plant and picking the first
        // location lists the customer's two pieces of equipment.
        DeviceProgram.Run(new StringReader("tap Add equipment\ntype etSearchName Plant\nrow lvLocations 0\n"), output);
        var equipments = Shown<ViewGroup>("lvEquipments");
        Until(() => Texts(equipments).SequenceEqual(new[] { "Excavator EX-7", "Generator G-2" }), "the customer's equipment is listed");

        // Plus opens the new equipment form, its fields are typed by their labels, Add and a
        // product create it, and Play opens its details.
        DeviceProgram.Run(new StringReader("menu action_plus\ntype Tank: P3\ntype Name Pump P-3\ntap Add\nrow product_list 0\ntap Play\n"), output);
        var play = Shown<View>("btnEquipmentDetailsPlay");
        Assert.Contains("Pump P-3", Texts(play.Parent as ViewGroup));
        // The new equipment is stored under customer 5 with the tank typed in the form.
        Assert.Equal("P3", _app.Scalar("SELECT tanknr FROM tAbladestelle WHERE kundenID = 5 AND Name = 'Pump P-3'"));
    }

    [Fact]
    public void An_unknown_code_added_as_new_equipment_asks_the_customer_first()
    {
        ScanOnTheRefuelList("EQ-9999");
        // btnMessageBox2 on the unknown code leads through the customer search to a new equipment
        // that takes the scanned code as its barcode.
        DeviceProgram.Run(new StringReader("tap btnMessageBox2\ntype etSearchName Plant\nrow lvLocations 0\ntype Tank: P4\ntap Add\nrow product_list 0\ntap Play\n"), new StringWriter());
        Assert.Contains("P4", Texts(Shown<View>("btnEquipmentDetailsPlay").Parent as ViewGroup));
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tAbladestelle WHERE kundenID = 5 AND tanknr = 'P4' AND barcode = 'EQ-9999'"));

        // The code scanned again opens the new equipment's details with its booked quantity.
        DeviceProgram.Run(new StringReader("type etDataFieldDecimal 40\ntap btnEquipmentDetailsPlay\nscan EQ-9999\n"), new StringWriter());
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("P4") && Texts(details).Contains("40"), "the equipment's details open again with its booked line");
    }

    [Fact]
    public void An_unknown_code_given_to_a_picked_equipment_opens_it_when_scanned_again()
    {
        ScanOnTheRefuelList("EQ-9999");
        // btnMessageBox1 instead hands the code to an existing equipment, and row 1 of the list is
        // the generator.
        DeviceProgram.Run(new StringReader("tap btnMessageBox1\ntype etSearchName Plant\nrow lvLocations 0\nrow lvEquipments 1\n"
            + "type etDataFieldDecimal 40\ntap btnEquipmentDetailsPlay\nscan EQ-9999\n"), new StringWriter());
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("Generator G-2") && Texts(details).Contains("40"),
            "the picked equipment took the code and opens its booked line without asking");
        Assert.Equal("EQ-9999", _app.Scalar("SELECT barcode FROM tAbladestelle WHERE kundenID = 5 AND Name = 'Generator G-2'"));
    }

    [Fact]
    public void An_unknown_code_whose_location_search_is_left_goes_to_no_equipment_picked_later()
    {
        ScanOnTheRefuelList("EQ-6666");
        // The search is left with back, and the equipment picked later through Add equipment must
        // not take EQ-6666, so the barcodes, ordered by id, stay the two original ones.
        DeviceProgram.Run(new StringReader("tap btnMessageBox1\ntype etSearchName Plant\nback\ntap North Quarry\ntap Add equipment\ntype etSearchName Plant\n"
            + "row lvLocations 0\nrow lvEquipments 0\n"), new StringWriter());
        Assert.Contains("Excavator EX-7", Texts(Shown<View>("btnEquipmentDetailsPlay").Parent as ViewGroup));
        Assert.Equal("EQ-1001,EQ-1002", _app.Scalar("SELECT group_concat(barcode) FROM (SELECT barcode FROM tAbladestelle WHERE kundenID = 5 ORDER BY id)"));
    }

    [Fact]
    public void An_equipment_picked_then_scanned_opens_its_booked_line()
    {
        _app.WalkToTourList();
        OpenStop("North Quarry");
        // The excavator is picked by hand and booked with 150, and scanning its code afterwards
        // must reopen the details with that line.
        DeviceProgram.Run(new StringReader("tap Add equipment\ntype etSearchName Plant\nrow lvLocations 0\nrow lvEquipments 0\ntype etDataFieldDecimal 150\n"
            + "tap btnEquipmentDetailsPlay\nscan EQ-1001\n"), new StringWriter());
        Until(() => DeviceProgram.Find("btnEquipmentDetailsPlay")?.Parent is ViewGroup details && Texts(details).Contains("150"), "the scanned equipment opens its booked line");
        Type("etDataFieldDecimal", "20");
        Tap("btnEquipmentDetailsPlay");
        // The 20 replaces the booked 150 rather than adding to it, so the total reads 20.
        Until(() => Texts(Shown<ViewGroup>("main_content_frame")).Take(3).SequenceEqual(new[] { "North Quarry", "Diesel", "20" }), "the equipment holds one line of 20");
    }

    [Fact]
    public void The_customer_authorises_the_delivery_with_a_signature_before_the_sale_starts()
    {
        _app.WalkToTourList();
        OpenStop("Harbour Hospital");
        Tap("btnOrderPlay");
        Shown<View>("btnDeliveryAuthorizationPlay");
        Until(() => Texts(Shown<ViewGroup>("lvDeliveryAuthorizationOrders")).SequenceEqual(new[] { "O-1005" }), "the stop's order is listed");
        Assert.Contains("Delivery authorisation", Texts(DeviceProgram.Find("lvDeliveryAuthorizationOrders").Parent as ViewGroup));
        // Play stays disabled until a name and a signature are given.
        Assert.False(Shown<View>("btnDeliveryAuthorizationPlay").Enabled);

        Type("etDeliveryAuthorizationName", "H. Ward");
        // Draw must succeed on the signature view before Play is tapped.
        Assert.True(AppHost.Draw(Shown<View>("signature")));
        Tap("btnDeliveryAuthorizationPlay");
        Tap("btnMessageBox1");

        Shown<View>("orderproductmvxlinlay");
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tDeliveryAuthorization WHERE state = 1"));
        // The stored authorisation must be linked from order 5, and one signature must be saved
        // with it.
        Assert.Equal("1", _app.Scalar("SELECT deliveryAuthID FROM tBestellung WHERE id = 5 AND skz = 0"));
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tSignatur"));
    }

    [Fact]
    public void A_left_new_equipments_code_goes_not_to_one_added_from_a_later_codes_search()
    {
        ScanOnTheRefuelList("EQ-6666");
        // The first unknown code is left at the location search, and a second code then adds P5
        // through plus, so only EQ-8888 joins the barcodes.
        DeviceProgram.Run(new StringReader("tap btnMessageBox2\ntype etSearchName Plant\nrow lvLocations 0\nback\nscan EQ-8888\ntap btnMessageBox1\n"
            + "menu action_plus\ntype Tank: P5\ntap Add\nrow product_list 0\ntap Play\n"), new StringWriter());
        Assert.Contains("P5", Texts(Shown<View>("btnEquipmentDetailsPlay").Parent as ViewGroup));
        Assert.Equal("EQ-1001,EQ-1002,EQ-8888", _app.Scalar("SELECT group_concat(barcode) FROM (SELECT barcode FROM tAbladestelle WHERE kundenID = 5 ORDER BY id)"));
    }
}
