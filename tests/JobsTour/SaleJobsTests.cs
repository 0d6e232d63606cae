/*
 * Drives sale jobs end to end on the device and checks what they leave behind: screen texts, rows
 * in the app's database read through Scalar, and files the app writes under the device folder,
 * above all the printed files in external/out. Sell, SellAtLakeside, SellAtHarbourHospital and
 * SellAndCancelOnTheContract chain the common taps from the tour list to Print sale or further.
 * Their Action hooks insert steps before the products or before the cancellation. Many tests call
 * _app.Restart midway to prove that a sale, loading, booked line or photo resumes from stored
 * data. ReprintAndFind and Receipt read the printed output back.
 */
using System.Text.RegularExpressions;
using Android.App;
using Android.Views;
using Android.Widget;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Microsoft.Data.Sqlite;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// Sale jobs on the device beyond the plain delivery: card, decide after printing and the delivery note's e-mail, the
/// order and the unread message notice after a restart, the app's debug log, product screens, dialogs, printer selection, signature and photos.
/// </summary>
[Collection("PPCC")]
public sealed class SaleJobsTests : IDisposable
{
    /// <summary>
    /// A new AppOnDevice per test instance, disposed by Dispose below, so no test sees another
    /// test's sales, prints or files.
    /// </summary>
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    /// <summary>
    /// Single throws when the out folder holds no SaleReceipt_ file or more than one, so this
    /// reader only fits tests that have printed exactly one receipt.
    /// </summary>
    private string Receipt() => File.ReadAllText(Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "SaleReceipt_*.lst").Single());

    /// <summary>Sells 500 of the first product at the tour's stop n (from the tour list, else on the tour), ending on Print sale.</summary>
    private static void Sell(int stop, Action beforeProducts = null, bool onTour = false)
    {
        // With onTour set, the caller is already on a tour's stops, so the pick in the tour list
        // is skipped.
        if (!onTour)
            Row("tourlist_list", 0);
        Row("tour_list", stop);
        Tap("btnOrderPlay");
        // The hook runs once the order is open and before its first line is picked, for example to
        // add a text line or to sign a delivery authorization.
        beforeProducts?.Invoke();
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "500");
        Tap("btnProductDetailPlay");
        // Books 500 on the first line and moves on to Print sale; the caller picks the payment
        // from there.
        Tap("btnOrderProductPlay");
    }

    [Fact]
    public void A_customer_who_is_not_present_needs_no_signature_and_the_receipt_says_so()
    {
        _app.WalkToTourList();
        Sell(1);
        Tap("btnPrintSaleCash");
        Tap("signatureButton3");
        // On the receiver's tab, signature play stays disabled until the customer signs or is
        // marked not present.
        Assert.False(Shown<View>("btnSignaturePlay").Enabled);
        Tap("Customer not present");
        Tap("btnSignaturePlay");

        // The out folder appearing marks the print; Receipt then needs exactly one receipt file,
        // which must carry the not-present signer line.
        Until(() => Directory.Exists(Path.Combine(_app.Folder, "device", "external", "out")), "the receipt is printed");
        Assert.Contains("Signed: Client is not present", Receipt());
    }

    [Fact]
    public void Card_asks_which_of_the_customers_cards_pays_and_the_sale_is_paid_with_it()
    {
        _app.WalkToTourList();
        Sell(1);
        Tap("btnPrintSaleBankCard");
        // Cancelling the card choice returns to Print sale, and the Do not print button must not
        // be found there.
        Tap("btnCancel");
        Shown<View>("btnPrintSaleCash");
        Assert.Null(DeviceProgram.Find("btnPrintSaleDoNotPrint"));
        Tap("btnPrintSaleBankCard");
        // Row 1 picks the second of the customer's cards.
        Row("lvListSelection", 1);
        Tap("btnOk");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Until(() => _app.Scalar("SELECT kundenID || ' ' || zahlart FROM tVerkauf") == "2 10", "Hilltop Garage paid by cashless card");
    }

    [Fact]
    public void The_sale_keeps_its_sums_in_cents_as_the_signature_and_receipt_show_them()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 1);
        Type("etProductAmount", "1101");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("signatureButton2");
        // The signature's order tab shows the gross sum with a thousands separator before it is
        // stored.
        Shown<TextView>("1,294.78");
        Tap("signatureButton3");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // 1101 l heating oil at 0.98 gives 1078.98; both sums are stored with two decimals,
        // exactly as shown.
        Until(() => _app.Scalar("SELECT Wertex || ' ' || Wertin FROM tVerkauf") == "1078.98 1294.78", "the sale's sums are in cents");
    }

    [Fact]
    public void A_cancelled_sale_puts_its_articles_back_into_the_stock_and_contract()
    {
        SellAndCancelOnTheContract();
        // The cross join pairs the heating oil stock row with the contract row. After the sale
        // they read 2500.0 and 4500.0, so the cancellation adds the 500 back to both.
        Until(() => _app.Scalar("SELECT STAND || ' ' || quantityAvailable FROM tLager, tCustomerContract WHERE artID = 2") == "3000.0 5000.0", "the cancellation puts the 500 l back");
        var printed = Path.Combine(_app.Folder, "device", "external", "out");
        // Any printed file with -500 standing between whitespace shows the cancellation's negative
        // quantity.
        Until(() => Directory.GetFiles(printed).Any(f => Regex.IsMatch(File.ReadAllText(f), @"\s-500\s")), "the cancellation prints -500 l");
    }

    [Fact]
    public void A_cancelled_sale_never_printed_puts_its_articles_back_into_the_stock_and_contract()
    {
        // The hook runs an UPDATE through Scalar, setting DRUCKKZ to 0, so the cancellation meets
        // a sale not marked as printed; Storno must still become 1.
        SellAndCancelOnTheContract(() => _app.Scalar("UPDATE tVerkauf SET DRUCKKZ = 0"));
        Until(() => _app.Scalar("SELECT Storno FROM tVerkauf") == "1", "the receipt is cancelled");
        Until(() => _app.Scalar("SELECT STAND || ' ' || quantityAvailable FROM tLager, tCustomerContract WHERE artID = 2") == "3000.0 5000.0", "the cancellation puts the 500 l back");
    }

    /// <summary>Sells 500 l heating oil for cash on the contract, then cancels its receipt from the receipts list;
    /// <paramref name="beforeCancel"/> runs between the two.</summary>
    private void SellAndCancelOnTheContract(Action beforeCancel = null)
    {
        _app.WalkToTourList();
        Sell(5);
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // Stop 5's first line is heating oil, artID 2, sold on the customer's contract, so both
        // the stock and the contract drop by 500.
        Until(() => _app.Scalar("SELECT STAND || ' ' || quantityAvailable FROM tLager, tCustomerContract WHERE artID = 2") == "2500.0 4500.0", "the sale takes 500 l heating oil on the contract");
        // The tour's stops must be back before the hook runs and before the receipts list is
        // opened from the drawer.
        Shown<View>("tour_list");
        beforeCancel?.Invoke();
        PickFromDrawer("Receipts & payments");
        Row("lvReceipts", 0);
        Menu("action_dot");
        Menu("order_cancelsale");
        // btnMessageBox1 confirms the cancellation of the receipt picked in the list.
        Tap("btnMessageBox1");
    }

    [Fact]
    public void The_purchase_order_number_typed_on_the_signatures_order_tab_is_stored_with_the_order()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("btnPrintSaleCash");
        Tap("signatureButton2");
        DeviceProgram.Run(new StringReader("type O-1001 PO-77\n"), new StringWriter());
        // No further tap follows the script's typing, so the order must store the number as it is
        // entered.
        Until(() => _app.Scalar("SELECT purchaseOrderNumber FROM tBestellung WHERE id = 1") == "PO-77", "the typed number is stored with the order");
    }

    [Fact]
    public void A_sale_cancelled_on_print_sale_returns_to_the_tour_without_its_booked_line()
    {
        _app.WalkToTourList();
        Sell(0);
        Shown<View>("btnPrintSaleCash");
        Menu("action_dot");
        Menu("Storno");
        Tap("btnMessageBox1");
        // 6904 is the tour total as planned. With the sale cancelled on Print sale, its booked 500
        // l no longer count, and reopened, the order has no booked line to sell.
        Shown<TextView>("6904");
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Assert.False(Shown<View>("btnOrderProductPlay").Enabled);
    }

    [Fact]
    public void Decided_after_printing_the_sale_is_the_document_type_picked()
    {
        _app.WalkToTourList();
        Sell(0);
        // Decide after print prints first and asks for the document type afterwards; the receipt
        // already holds the diesel line before the choice.
        Tap("btnPrintSaleDecideAfterPrint");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Shown<View>("dialogListTitle", "Last issued Receipt");
        Assert.Contains("Diesel fuel", Receipt());
        // Row 2 of the last-issued-receipt list makes the sale an invoice, which the stored
        // Belegart and zahlart then show as "3 1".
        Row("lvListSelection", 2);
        Tap("btnOk");
        Until(() => _app.Scalar("SELECT Belegart || ' ' || zahlart FROM tVerkauf") == "3 1", "the sale is an invoice, paid by invoice");
    }

    [Fact]
    public void A_sale_decided_as_invoice_reprinted_from_the_receipts_prints_as_an_invoice()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("btnPrintSaleDecideAfterPrint");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Row("lvListSelection", 2);
        Tap("btnOk");
        Shown<View>("tour_list");
        // prints is 1 because only the reprint carries the invoice heading; the first print came
        // out before the type was picked.
        ReprintAndFind("Harbour Fuels Ltd - invoice 10000", 1);
        // Single requires exactly one printed file with the invoice number. It must name the
        // stop's customer and the not-present signer line.
        var invoice = Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out")).Select(File.ReadAllText).Single(t => t.Contains("invoice 10000"));
        Assert.Contains("Lakeside Farm", invoice);
        Assert.Contains("Signed: Client is not present", invoice);
    }

    [Fact]
    public void A_text_line_of_a_sale_decided_as_invoice_prints_its_text_on_the_receipt_and_the_invoice()
    {
        _app.WalkToTourList();
        Sell(0, () =>
        {
            Tap("Add product");
            Tap("Text product");
            Type("Text", "Gate code 4711");
            // The text line is on the order before Sell books the first line, so the sale carries
            // both lines.
            Tap("Done");
        });
        Tap("btnPrintSaleDecideAfterPrint");
        Tap("signatureButton3");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Row("lvListSelection", 2);
        Tap("btnOk");
        Shown<View>("tour_list");
        // The default of two prints: the first print and the reprint both carry the text line.
        ReprintAndFind("Gate code 4711");
    }

    /// <summary>Sells 500 at Harbour Hospital (its delivery authorization signed), cash, up to its e-mail question.</summary>
    private static void SellAtHarbourHospital()
    {
        // Stop 3 asks for a delivery authorization before its products: a name, a drawn signature
        // and a confirmation.
        Sell(3, () =>
        {
            Type("etDeliveryAuthorizationName", "H. Ward");
            Assert.True(AppHost.Draw(Shown<View>("signature")));
            Tap("btnDeliveryAuthorizationPlay");
            Tap("btnMessageBox1");
        });
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
    }

    [Fact]
    public void The_driver_confirms_where_the_delivery_note_is_emailed_a_wrong_address_is_refused()
    {
        _app.WalkToTourList();
        SellAtHarbourHospital();
        // The e-mail question opens with the address stored for the customer.
        Assert.Equal("ward@hospital.example", Shown<TextView>("etText").Text);
        Type("etText", "ward@");
        // A partial address keeps OK disabled; the warning icon then explains why.
        Assert.False(Shown<View>("btnOk").Enabled);
        var printed = new StringWriter();
        // AppHost.Output points at a StringWriter only around the tap, so the warning text can be
        // read back; Console.Out is restored right after.
        AppHost.Output = printed;
        Tap("warningIcon");
        AppHost.Output = Console.Out;
        Assert.Contains("(Please enter the valid email address)", printed.ToString());
        Type("etText", "ward@harbour.example");
        Tap("Send email");
        Tap("btnOk");
        // The typed address together with sendEmail 1 marks the sale for sending.
        Until(() => _app.Scalar("SELECT email || ' ' || sendEmail FROM tVerkauf") == "ward@harbour.example 1", "the sale is sent to the address");
        // The confirmed address is also written back to customer 6.
        Assert.Equal("ward@harbour.example", _app.Scalar("SELECT email FROM tKunde WHERE id = 6"));
    }

    [Fact]
    public void The_printer_is_picked_from_the_paired_devices_on_print_sale_and_kept()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("Printer");
        // A scanned address picks the paired printer, which the field shows.
        Assert.True(SpinWait.SpinUntil(() => AppHost.Scan("00:01:90:AB:CD:01"), Wait), "the dialog enables the scanner");
        Until(() => Shown<TextView>("spBluetoothDevice").Text == "Receipt printer", "the scanned printer is shown");
        Row("spBluetoothDevice", 0);
        Tap("Save");

        // The PPCC keeps the printer's address; opened again, the dialog has it selected, so Save is enabled.
        Assert.Equal("Printer=" + 0x000190ABCD01, File.ReadAllText(Path.Combine(_app.Folder, "device", "external", "bluetooth.txt")).Trim());
        Tap("Printer");
        Until(() => Shown<View>("Save").Enabled, "the kept printer is selected");
    }

    [Fact]
    public void The_unlock_dialog_refuses_a_code_the_dispatch_did_not_make()
    {
        _app.WalkToTourList();
        PickFromDrawer("Settings");
        Menu("action_dot");
        Menu("settings_unlockAdmin");
        Type("etUnlockCode", "123456");
        Assert.False(Shown<View>("btnGetMoreResults1").Enabled);
        Tap("btnGetMoreResults");
        Until(() => AppHost.TopDialog == null, "the dialog closes");
    }

    [Fact]
    public void The_orders_extra_data_fields_are_entered_with_their_pickers_and_stored()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Shown<View>("orderproductmvxlinlay");
        Menu("action_dot");
        Menu("orderproduct_postdataentry");
        // Above the field's maximum (100) the tank level is refused.
        Type("etDataFieldDecimal", "150");
        Tap("Next");
        // A dialog is still on top, so 150 was refused and the first page stays open.
        Assert.NotNull(AppHost.TopDialog);
        Type("etDataFieldDecimal", "75.5");
        // The date and the time are set through their picker dialogs, each closed with okbtn.
        Tap("tvDataFieldDate");
        Assert.True(AppHost.Type(Shown<View>("dpPickerDate"), "2027-01-15"));
        Tap("okbtn");
        Type("etDataFieldText", "4711");
        Tap("tvDataFieldTime");
        Assert.True(AppHost.Type(Shown<View>("IxrorioTimePickerDialog_Timepicker"), "14:30"));
        Tap("okbtn");
        Tap("Next");

        Until(() => AppHost.TopDialog == null, "the dialog closes");
        // Values ordered by feldTyp are joined with '|': the decimal, the date, the text and the
        // time. \s* accepts whatever space, or none, the time format puts before PM.
        Assert.Matches(@"^75\.5\|1/15/2027\|4711\|2:30\s*PM$", _app.Scalar("SELECT group_concat(wert, '|') FROM (SELECT wert FROM tZusFeldWert WHERE tabTyp = 18 ORDER BY feldTyp)"));

        // Reopened, the dialog shows the stored values; saved again, it updates them.
        Menu("action_dot");
        Menu("orderproduct_postdataentry");
        // Reopened, the decimal field must show the stored 75.5; only the text is changed.
        Shown<View>("etDataFieldDecimal", "75.5");
        Type("etDataFieldText", "4712");
        Tap("Next");
        Until(() => AppHost.TopDialog == null, "the dialog closes");
        // The same four values with 4712: the save updates the rows, because added rows would give
        // group_concat more values and the anchored pattern would fail.
        Assert.Matches(@"^75\.5\|1/15/2027\|4712\|2:30\s*PM$", _app.Scalar("SELECT group_concat(wert, '|') FROM (SELECT wert FROM tZusFeldWert WHERE tabTyp = 18 ORDER BY feldTyp)"));
    }

    [Fact]
    public void Photos_are_kept_a_customer_photo_pinned_to_an_unload_point_shows_in_the_sites_images_also_after_a_restart()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 1);
        Shown<View>("btnOrderPlay");
        Menu("action_dot");
        Menu("order_photo");
        // Row 1 of the unload locations pins the photo to the second unload point; its files are
        // expected in the 2-0 folder.
        Row("lvUnloadLocations", 1);
        Tap("buttonOk");
        var pictures = Path.Combine(_app.Folder, "device", "external", "Pictures", "DortaRia");
        // Two IMG_2_ files are expected there: the photo and its thumbnail.
        Until(() => Directory.Exists(Path.Combine(pictures, "2-0")) && Directory.GetFiles(Path.Combine(pictures, "2-0"), "IMG_2_*").Length == 2, "the photo and its thumbnail are kept for the Workshop tank");
        // Started again on the stop, its photos are read again.
        _app.Restart();
        Tap("Images");
        // The chain is null until the image view and its view model are up; == true turns null
        // into false, so Until keeps waiting.
        Until(() => ((AppHost.TopActivity as DortaRia.Droid.Views.FullImageView)?.ViewModel as DortaRia.Core.ViewModels.FullImageViewModel)?.CurrentImage?.FullImagePath.Contains("IMG_2_") == true, "the site's images show the photo");

        // A photo on the products screen is one of the site's too.
        AppHost.Back();
        Tap("btnOrderPlay");
        Shown<View>("orderproductmvxlinlay");
        Menu("action_dot");
        Menu("orderproduct_photo");
        // Row 0 pins this photo to another unload point, yet the site's images must count both
        // photos.
        Row("lvUnloadLocations", 0);
        Tap("buttonOk");
        Shown<View>("orderproductmvxlinlay");
        Menu("action_dot");
        Menu("order_siteImages");
        Until(() => ((AppHost.TopActivity as DortaRia.Droid.Views.FullImageView)?.ViewModel as DortaRia.Core.ViewModels.FullImageViewModel)?.ImageManager.ImageCount == 2, "the site's images show both photos");
    }

    [Fact]
    public void A_product_found_by_search_is_added_to_the_order()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("Add product");
        Tap("Product search");
        Type("searchfield", "Ad");
        var found = Shown<ViewGroup>("product_list");
        // Typing Ad must leave a single product in the search list.
        Until(() => found.ChildCount == 1, "only AdBlue is found");
        Row("product_list", 0);
        Type("etProductAmount", "3");
        Tap("btnProductDetailPlay");
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Contains("AdBlue"), "AdBlue is on the order");
    }

    [Fact]
    public void A_line_the_sale_added_and_deleted_by_swiping_leaves_the_order()
    {
        // Runs the search test first as setup, leaving AdBlue added as the order's third line.
        A_product_found_by_search_is_added_to_the_order();
        var list = Shown<ViewGroup>("orderproductmvxlinlay");
        Until(() => list.ChildCount == 3, "Lakeside Farm's two lines and AdBlue");
        // The swipe with true deletes; row 2 is the added AdBlue line.
        Assert.True(AppHost.Swipe(list, 2, true));
        Until(() => list.ChildCount == 2, "the added line is gone (a planned one stays, unsold)");
    }

    [Fact]
    public void A_booked_line_the_sale_added_given_another_product_is_sold_with_that_product_only()
    {
        A_product_found_by_search_is_added_to_the_order();
        Row("orderproductmvxlinlay", 2);
        Tap("Product");
        Row("product_list", 1);
        // Waiting for pcs to vanish makes sure the detail has switched to heating oil before the
        // amount is typed.
        Until(() => !Texts(Shown<View>("btnProductDetailPlay").Parent as View).Contains("pcs"), "the detail shows heating oil's unit");
        Type("etProductAmount", "400");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // With '|' as separator, a lone "2 400.0" means one line was sold: heating oil, 400.
        Until(() => _app.Scalar("SELECT group_concat(artID || ' ' || Menge, '|') FROM tVerkauflinie") == "2 400.0", "only the heating oil line is sold");
    }

    [Fact]
    public void A_booked_line_given_another_product_and_left_unbooked_is_open_again()
    {
        A_product_found_by_search_is_added_to_the_order();
        Row("orderproductmvxlinlay", 2);
        Tap("Product");
        Row("product_list", 1);
        Until(() => !Texts(Shown<View>("btnProductDetailPlay").Parent as View).Contains("pcs"), "the detail shows heating oil");
        AppHost.Back();
        // Leaving the detail without booking the new product leaves no line booked, so the sale
        // cannot go on.
        Until(() => !Shown<View>("btnOrderProductPlay").Enabled, "no line is booked: the sale is not sold without the line shown");
    }

    [Fact]
    public void A_booked_line_transformed_is_sold_as_its_replacement_only()
    {
        _app.WalkToTourList();
        // Lakeside Farm's diesel line, booked, then turned into heating oil (and booked again by Sell).
        Sell(0, () =>
        {
            // The hook transforms the line and books it; Sell then opens row 0 again and books 500
            // on it.
            TransformBookedFirstLine();
            Tap("btnProductDetailPlay");
        });
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Until(() => _app.Scalar("SELECT group_concat(artID || ' ' || Menge, '|') FROM tVerkauflinie") == "2 500.0", "only the heating oil line is sold");
    }

    [Fact]
    public void A_booked_line_transformed_and_left_unbooked_is_open_again()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        TransformBookedFirstLine();
        AppHost.Back();
        Until(() => !Shown<View>("btnOrderProductPlay").Enabled, "no line is booked: the sale is not sold without the line shown");
    }

    /// <summary>Books the products' first line (Lakeside Farm's diesel) and turns it into heating oil on its detail.</summary>
    private static void TransformBookedFirstLine()
    {
        // The first tap books the diesel line as planned; the second opens the now booked line for
        // the transform menu.
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay");
        Row("orderproductmvxlinlay", 0);
        Menu("action_dot");
        Menu("orderproductdetail_transformProduct");
        Row("lvTransformationProducts", 0);
        // btnGetMoreResults1 confirms the first replacement offered; the detail then shows heating
        // oil.
        Tap("btnGetMoreResults1");
        Shown<View>("Heating oil, low sulphur");
    }

    [Fact]
    public void An_order_line_is_transformed_into_its_replacement_product()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 1);
        Shown<View>("Heating oil, low sulphur");
        Menu("action_dot");
        Menu("orderproductdetail_transformProduct");
        Row("lvTransformationProducts", 0);
        Tap("btnGetMoreResults1");
        Shown<View>("Diesel fuel");
        Tap("btnProductDetailPlay");
        var lines = Shown<ViewGroup>("orderproductmvxlinlay");
        // Still two lines: the heating oil line is now diesel, and 1500 L at 1.45 makes 2,175.00.
        Until(() => lines.ChildCount == 2 && Texts(lines.GetChildAt(1)).SequenceEqual(new[] { "Diesel", "1500 L", "2,175.00" }), "the line now sells diesel at its price");
    }

    [Fact]
    public void A_lines_sum_and_the_orders_total_show_rounded_as_the_receipt_prints_them()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "1999");
        Tap("btnProductDetailPlay");
        // Splitting on the quoted text gives 3 parts when it appears exactly twice: 1999 × 1.45 =
        // 2898.55, on the line and as the order's total.
        Until(() => DeviceProgram.Screen().Split("\"2,898.55\"").Length == 3, "1999 l at 1.45 show 2,898.55 on the line and as the total");
    }

    [Fact]
    public void Letters_typed_as_a_quantity_are_not_taken_the_field_keeps_its_number()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 1);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "abc");
        // Letters alone are refused, so the field keeps the stop's planned 800.
        Assert.Equal("800", Shown<TextView>("etProductAmount").Text);
        // In 7o5 the letter is dropped, leaving 75, which books 75 × 1.45 = 108.75.
        Type("etProductAmount", "7o5");
        Tap("btnProductDetailPlay");
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Contains("108.75"), "the line books the 75 L typed (75 x 1.45)");
    }

    [Fact]
    public void An_emptied_quantity_is_no_quantity_and_the_line_is_not_booked()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "");
        Assert.False(Shown<View>("btnProductDetailPlay").Enabled, "the 2000 L shown before is not booked");
    }

    [Fact]
    public void A_preset_set_by_swiping_a_line_is_what_the_register_delivers()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 0, false));
        Type("etDataFieldDecimal", "0");
        // A zero preset keeps OK disabled.
        Assert.False(Shown<View>("btnOk").Enabled);
        Type("etDataFieldDecimal", "500");
        Tap("btnOk");
        Shown<View>("orderproductmvxlinlay");
        Menu("action_dot");
        Menu("orderproduct_receiveFromRegister");
        Until(() => Texts(Shown<View>("measuringsystemreceivelist")).Contains("500"), "the register delivered the preset");
        Tap("btnReceiveOk");
        DeviceProgram.Run(new StringReader("tap btnOrderProductPlay\ntap btnPrintSaleCash\ntap Customer not present\ntap btnSignaturePlay\n"), new StringWriter());
        // verkaufID 1 links the preset's measuring data to the finished sale.
        Until(() => _app.Scalar("SELECT verkaufID FROM tMessdaten") == "1", "the sale links the preset's measuring data");
    }

    [Fact]
    public void Started_again_on_its_data_folder_the_app_opens_a_stops_order()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Shown<View>("tour_list");
        // The restart starts on the same data folder, and the test expects the tour's stops to be
        // shown without walking the tour list again.
        _app.Restart();
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Contains("Heating oil"), "the order's products are listed");
    }

    [Fact]
    public void Started_again_on_a_tour_the_app_shows_the_unread_office_message_notice()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Shown<View>("tour_list");
        _app.Restart();
        Shown<View>("tour_list");
        Shown<ImageView>("ivUnreadMessages");
    }

    [Fact]
    public void A_sale_resumed_after_a_restart_is_paid_and_stored_with_its_customer_and_line()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 1);
        Type("etProductAmount", "1100");
        Tap("btnProductDetailPlay");
        Shown<View>("btnOrderProductPlay");
        // The restart comes after the line is booked and before the sale is started.
        _app.Restart();
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // Expects customer 1, zahlart 0 and one line, artID 2 with 1100 l; the inner SELECT takes
        // a single line.
        Until(() => _app.Scalar("SELECT kundenID || ' ' || zahlart || ' ' || (SELECT artID || ' ' || Menge FROM tVerkauflinie) FROM tVerkauf") == "1 0 2 1100.0",
            "Lakeside Farm's heating oil line paid cash");
    }

    [Fact]
    public void A_line_deleted_by_swiping_stays_deleted_after_a_restart()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "500");
        Tap("btnProductDetailPlay");
        Row("orderproductmvxlinlay", 1);
        Type("etProductAmount", "700");
        Tap("btnProductDetailPlay");
        // Row 1, the 700 l line, is swiped away, and the 500 l diesel line stays booked.
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 1, true));
        // 500 × 1.45 = 725.00 must appear twice, on the line and as the total.
        Until(() => Texts(AppHost.ScreenRoot).Count(t => t == "725.00") == 2, "the sum is the diesel line's alone");
        _app.Restart();
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Until(() => _app.Scalar("SELECT group_concat(artID || ' ' || Menge) FROM tVerkauflinie") == "1 500.0", "the sale has the diesel line alone");
    }

    [Fact]
    public void A_sale_left_on_print_sale_resumes_after_a_restart_and_is_paid_and_the_next_sale_takes_the_next_number()
    {
        _app.WalkToTourList();
        Sell(0);
        Shown<View>("btnPrintSaleCash");
        _app.Restart();
        // After the restart the app is back on the order, so play leads to Print sale again.
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Until(() => _app.Scalar("SELECT kundenID || ' ' || (SELECT artID || ' ' || Menge FROM tVerkauflinie) FROM tVerkauf") == "1 1 500.0",
            "Lakeside Farm's diesel line paid");
        // The resumed sale's company is a copy kept with the screen; the device's company counts on too.
        Until(() => !Texts(Shown<View>("tour_list")).Contains("Lakeside Farm"), "the tour no longer lists the sold stop");
        // The planned 6904, minus the 2000 l diesel line, plus the 500 l sold, is 5404.
        Until(() => Texts(AppHost.ScreenRoot).Contains("5404"), "the total has the 500 l sold, not the 2000 l planned (6904)");
        AppHost.Back();
        Sell(0);
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // Receipt numbers count on across the restart: 10000, then 10001.
        Until(() => _app.Scalar("SELECT group_concat(Belegnr, ' ') FROM tVerkauf") == "10000 10001", "the next sale is receipt 10001");
    }

    [Fact]
    public void A_line_received_from_the_register_resumes_after_a_restart()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), 0, false));
        Type("etDataFieldDecimal", "500");
        Tap("btnOk");
        DeviceProgram.Run(new StringReader("menu action_dot\nmenu orderproduct_receiveFromRegister\ntap btnReceiveOk\n"), new StringWriter());
        Until(() => Shown<View>("btnOrderProductPlay").Enabled, "the delivery is booked");
        _app.Restart();
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Contains("725.00"), "the 500 l delivered are still booked");
    }

    [Fact]
    public void A_loading_left_on_its_documents_question_resumes_on_the_tour_and_is_not_booked_again()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Tap("btnProductDetailPlay"); // the planned 3000 l
        Tap("btnOrderProductPlay");
        Shown<View>("btnMessageBox1", "Yes"); // "After Loading Documents": the loading is booked
        _app.Restart();
        // is var stops reads the texts once for both checks: the loading's stop is gone and the
        // next stop remains.
        Until(() => Texts(Shown<ViewGroup>("tour_list")) is var stops && stops.Contains("Riverside School") && !stops.Contains("Harbour Depot"), "the tour, the loading closed");
        // A single tLadung row for beladeID 7 means resuming did not book the loading again.
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tLadung WHERE beladeID = 7"));
    }

    [Fact]
    public void A_loading_resumed_after_a_restart_and_booked_leaves_the_tour()
    {
        _app.WalkToTourList();
        Row("tourlist_list", 0);
        Row("tour_list", 4);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "2800");
        Tap("btnProductDetailPlay");
        // A quantity other than the planned 3000 l brings up the supervisor authorization, filled
        // with a driver id and a password before booking.
        Type("supervisor_authorization_dialog_driver_id", "Karl Moser");
        Type("Password", "2222");
        Tap("Ok");
        Shown<View>("btnOrderProductPlay");
        _app.Restart();
        Tap("btnOrderProductPlay");
        Tap("btnMessageBox1"); // "After Loading Documents"
        Until(() => Texts(Shown<ViewGroup>("tour_list")) is var stops && stops.Contains("Riverside School") && !stops.Contains("Harbour Depot"), "the tour, the loading closed");
    }

    [Fact]
    public void A_sale_left_on_its_last_issued_receipt_question_resumes_on_the_tour_and_is_not_sold_again()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("btnPrintSaleDecideAfterPrint");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        Shown<View>("lvListSelection"); // "Last issued Receipt": the sale is stored
        _app.Restart();
        Shown<View>("tour_list");
        // A single tVerkauf row means the stored sale is not created again on resume.
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tVerkauf"));
    }

    [Fact]
    public void A_sale_left_on_its_email_question_is_done_started_again_the_next_stop_sells_only_its_own_line_under_the_next_number()
    {
        _app.WalkToTourList();
        SellAtHarbourHospital();
        Shown<View>("etText"); // the e-mail question: the sale is stored
        _app.Restart();
        // The restart finishes the sale left on its e-mail question, so its stop leaves the tour.
        Until(() => !Texts(Shown<View>("tour_list")).Contains("Harbour Hospital"), "the tour, Harbour Hospital's order closed");
        Sell(0, onTour: true);
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        Tap("btnSignaturePlay");
        // Receipt 10000 is customer 6's sale on order 5; 10001 is customer 1's on order 1. Each
        // has one article, so the first sale's line did not carry over.
        Until(() => _app.Scalar("SELECT group_concat(Belegnr || ' ' || kundenID || ' ' || bestellID || ' ' || articleCount, ', ') FROM tVerkauf") == "10000 6 5 1, 10001 1 1 1",
            "Lakeside Farm's sale is receipt 10001 of its own order and line");
    }

    /// <summary>Sells 500 of Lakeside Farm's 2000 l diesel (and what beforeProducts books), ending on the tour's stops.</summary>
    private static void SellAtLakeside(Action sign, Action beforeProducts = null)
    {
        Sell(0, beforeProducts);
        Tap("btnPrintSaleCash");
        // sign must enable signature play, either with a drawn signature or with Customer not
        // present.
        sign();
        Tap("btnSignaturePlay");
        Until(() => !Texts(Shown<View>("tour_list")).Contains("Lakeside Farm"), "the sale is done");
    }

    [Fact]
    public void Started_again_the_tours_total_counts_what_a_stop_sold_through_the_sales_link_to_its_order()
    {
        _app.WalkToTourList();
        SellAtLakeside(() => Tap("Customer not present"));
        // Back to the tour list before the restart, so the tour must be picked again afterwards.
        AppHost.Back();
        Shown<View>("tourlist_list");
        _app.Restart();
        Row("tourlist_list", 0);
        // The total is rebuilt from the stored sale: 6904 − 2000 + 500 = 5404.
        Until(() => Texts(AppHost.ScreenRoot).Contains("5404"), "the total has the 500 l sold, not the 2000 l planned (6904)");
    }

    [Fact]
    public void Started_again_the_tours_total_counts_a_line_the_sale_added_to_the_order()
    {
        _app.WalkToTourList();
        SellAtLakeside(() => Tap("Customer not present"), () =>
        {
            Tap("Add product");
            Tap("Product search");
            Type("searchfield", "Ad");
            Row("product_list", 0);
            Type("etProductAmount", "3");
            Tap("btnProductDetailPlay");
        });
        // 5404 plus the 3 AdBlue the sale added gives 5407.
        Until(() => Texts(AppHost.ScreenRoot).Contains("5407"), "the total has the 500 l diesel sold and the 3 AdBlue the sale added");
        _app.Restart();
        Until(() => Texts(AppHost.ScreenRoot).Contains("5407"), "started again, the total still has the added line (without it 5404)");
    }

    [Fact]
    public void A_signed_sale_reprinted_from_the_receipts_prints_its_signer_again()
    {
        _app.WalkToTourList();
        // A signature drawn on the receiver's tab is kept with its signer's name for reprints.
        SellAtLakeside(() => { Tap("signatureButton3"); Assert.True(AppHost.Draw(Shown<View>("receiversignatureView"))); });
        ReprintAndFind("Signed: J. Lake");
    }

    [Fact]
    public void A_signed_sale_left_on_its_last_issued_receipt_question_reprinted_after_a_restart_prints_its_signer()
    {
        _app.WalkToTourList();
        Sell(0);
        Tap("btnPrintSaleDecideAfterPrint");
        Tap("signatureButton3");
        Assert.True(AppHost.Draw(Shown<View>("receiversignatureView")));
        Tap("btnSignaturePlay");
        Shown<View>("lvListSelection"); // "Last issued Receipt": the sale is stored
        _app.Restart();
        Shown<View>("tour_list");
        // After the restart, the signature row still holds sign1 and the signer's name.
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tSignatur WHERE sign1 IS NOT NULL AND sign1Name = 'J. Lake'"));
        ReprintAndFind("Signed: J. Lake");
    }

    [Fact]
    public void A_sale_whose_customer_is_not_present_reprinted_from_the_receipts_prints_its_signer_line_again()
    {
        _app.WalkToTourList();
        SellAtLakeside(() => Tap("Customer not present"));
        ReprintAndFind("Signed: Client is not present");
    }

    /// <summary>Reprints the first receipt from the receipts and waits for the line on that many prints (both by default).</summary>
    private void ReprintAndFind(string line, int prints = 2)
    {
        // Back leaves the current screen so the drawer can open the receipts list.
        AppHost.Back();
        PickFromDrawer("Receipts & payments");
        Row("lvReceipts", 0);
        Menu("action_dot");
        Menu("order_reprint");
        var printed = Path.Combine(_app.Folder, "device", "external", "out");
        // Counts the printed files that contain the line; with the first print, one reprint brings
        // the count to the default of 2.
        Until(() => Directory.GetFiles(printed).Count(f => File.ReadAllText(f).Contains(line)) == prints, $"the reprint prints {line}");
    }

    [Fact]
    public void The_apps_debug_log_is_written_to_logcat_in_the_device_folder()
    {
        // Boot alone starts the app, without walking to the tour list; the test needs only the
        // portal button on screen.
        _app.Boot();
        Shown<View>("btnPortal");
        var log = Path.Combine(_app.Folder, "device", "logcat.txt");
        string Logged()
        {
            // FileShare.ReadWrite lets the log be read while the app still holds it open for
            // writing.
            using var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd();
        }
        Until(() => Logged().Contains("SplashScreenViewModel.Load started"), "the splash screen's trace is logged");
    }
}
