/*
 * Drives the app on the device through the meter register's jobs at the first order of a tour:
 * sending an order and receiving the meter's delivery into the sale, receiving presets the
 * register holds, paging the register screen's extra fields, keeping receipt ids across a restart,
 * flushing stock from one product into another, and checking that a recreated products screen
 * subscribes once. Each test starts from WalkToTheFirstOrder, acts through the static AppOnDevice
 * helpers and checks the app's database through Scalar. Most waits poll with Until because the
 * register's work finishes asynchronously.
 */
using Android.App;
using Android.Views;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// The meter register at the first stop of tour T-0001 (the company's truck has one LCR-II register): the order's
/// diesel goes to the register and its delivery comes back into the sale, and a flush moves stock from diesel into
/// heating oil.
/// </summary>
[Collection("PPCC")]
public sealed class RegisterJobsTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own app, and Dispose
    /// releases it when the test ends.
    /// </summary>
    private readonly AppOnDevice _app = new();

    public void Dispose() => _app.Dispose();

    /// <summary>
    /// Picks the first tour and its first stop, then starts the order. It returns once the products
    /// list is shown, which is the starting screen every test here assumes.
    /// </summary>
    private void WalkToTheFirstOrder()
    {
        _app.WalkToTourList();
        // PickRow returns false when the row cannot be picked, so the walk fails here instead of
        // tapping on the wrong screen.
        Assert.True(AppHost.PickRow(Shown<View>("tourlist_list"), 0));
        Assert.True(AppHost.PickRow(Shown<View>("tour_list"), 0));
        Tap("btnOrderPlay");
        Shown<View>("orderproductmvxlinlay");
    }

    /// <summary>Closes the menu that did not offer the item; false, to try again.</summary>
    private static bool Closed()
    {
        // Used as the right side of an || inside an Until condition. When a menu pick fails, Back
        // closes whatever was opened and the false makes Until poll again, so the menu is reopened
        // from scratch on the next try.
        AppHost.Back();
        return false;
    }

    [Fact]
    public void The_order_is_sent_to_the_register_and_the_meters_delivery_is_received_into_the_sale()
    {
        WalkToTheFirstOrder();
        Menu("action_dot");
        Menu("orderproduct_sendToRegister");
        // Confirming starts the transfer, which runs in the background, so the steps below poll
        // instead of asserting at once.
        Tap("btnYes");

        // The menu offers the receive again once the transfer is done.
        var receive = Android.Content.Res.ResourceTable.GetId("id", "orderproduct_receiveFromRegister");
        // Because && short-circuits, the receive item is looked for only after the overflow menu
        // has opened. If the item is not offered yet, Closed backs out and the whole condition is
        // tried again.
        Until(() => AppHost.PickMenuItem(Android.Content.Res.ResourceTable.GetId("id", "action_dot")) && AppHost.PickMenuItem(receive)
            || Closed(), "the receive is offered");
        var received = Shown<ViewGroup>("measuringsystemreceivelist");
        // Texts is read again on each poll, so the list may fill in after it is first shown.
        Until(() => Texts(received).Contains("2000"), "the meter's delivery is listed");
        Tap("btnReceiveOk");

        Until(() => Shown<View>("btnOrderProductPlay").Enabled, "the delivered line makes the sale");
        // The net quantity and the gross quantity of product 1 both equal the 2000 the meter
        // delivered.
        Assert.Equal("2000", _app.Scalar("SELECT menge FROM tMessdatendetails WHERE artID = 1"));
        Assert.Equal("2000", _app.Scalar("SELECT GrossQuantity FROM tMessdatendetails WHERE artID = 1"));
        // Runs four commands as one script, one per line: play, the cash sale print, the
        // not-present choice and the signature's play. Its output goes to a StringWriter that is
        // not read.
        DeviceProgram.Run(new StringReader("tap btnOrderProductPlay\ntap btnPrintSaleCash\ntap Customer not present\ntap btnSignaturePlay\n"), new StringWriter());
        // The join gives "1,1" once the measuring data records sale 1 and its entry 1, i.e. the
        // delivery is tied to the sale just made.
        Until(() => _app.Scalar("SELECT m.verkaufID || ',' || d.verkaufseintrag FROM tMessdaten m JOIN tMessdatendetails d ON d.messdatenID = m.id") == "1,1", "the sale links the measuring data");
    }

    [Fact]
    public void Two_presets_held_by_the_register_are_both_listed_and_stored_at_the_receive()
    {
        WalkToTheFirstOrder();
        // Row 0 gets a preset of 650 and row 1 gets 300. A swipe with false opens the line's
        // decimal field, and the wait for the list after Ok returns to the products screen before
        // the next row.
        foreach (var (row, preset) in new[] { (0, "650"), (1, "300") })
        {
            Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), row, false));
            Type("etDataFieldDecimal", preset);
            Tap("btnOk");
            Shown<View>("orderproductmvxlinlay");
        }
        Menu("action_dot");
        Menu("orderproduct_receiveFromRegister");
        var received = Shown<ViewGroup>("measuringsystemreceivelist");
        Until(() => Texts(received).Contains("650") && Texts(received).Contains("300"), "both deliveries are listed");
        // Checked before the receive is confirmed. The inner query orders by artID, so the
        // expected string lists product 1 first, then product 2.
        Assert.Equal("1 650.0,2 300.0", _app.Scalar("SELECT group_concat(artID || ' ' || menge) FROM (SELECT artID, menge FROM tMessdatendetails ORDER BY artID)"));
        Tap("btnReceiveOk");
        // Intersect needs both sums among the line texts in any order. For example 650 × 1.45 =
        // 942.50 for the diesel line.
        Until(() => Texts(Shown<View>("orderproductmvxlinlay")).Intersect(new[] { "942.50", "294.00" }).Count() == 2, "both are booked on their lines (650 and 300 l)");
    }

    [Fact]
    public void The_orders_fields_on_the_registers_screen_are_paged_and_stored_while_it_receives()
    {
        WalkToTheFirstOrder();
        Menu("action_dot");
        Menu("orderproduct_receiveFromRegister");
        var fields = Android.Content.Res.ResourceTable.GetId("id", "register_showadditionalfields");
        // Same retry pattern as the receive: on a miss, Closed backs out and the menu is opened
        // again.
        Until(() => AppHost.PickMenuItem(Android.Content.Res.ResourceTable.GetId("id", "action_dot")) && AppHost.PickMenuItem(fields)
            || Closed(), "the register's menu offers the fields");
        Type("etDataFieldText", "MT-42");
        // The second page is recognised by its label, so seeing it shows the first page's text was
        // accepted.
        Tap("Next");
        Shown<View>("Tank level after %");
        Type("etDataFieldDecimal", "80.5");
        Tap("Next");

        // The test waits for the second page's value first and then checks the first page's value.
        // Per these queries, feldTyp 2 holds the decimal page and feldTyp 1 the text page.
        Until(() => _app.Scalar("SELECT wert FROM tZusFeldWert WHERE tabTyp = 8 AND extID3 = 1 AND feldTyp = 2") == "80.5", "the second page is stored");
        Assert.Equal("MT-42", _app.Scalar("SELECT wert FROM tZusFeldWert WHERE tabTyp = 8 AND extID3 = 1 AND feldTyp = 1"));
    }

    [Fact]
    public void Deliveries_received_before_and_after_a_restart_have_the_meters_next_receipt_ids()
    {
        // Sets the line's preset to 300, receives from the register and waits until tMessdaten
        // holds row + 1 rows. So Receive(0) waits for 1 row and Receive(1) for 2.
        void Receive(int row)
        {
            Assert.True(AppHost.Swipe(Shown<ViewGroup>("orderproductmvxlinlay"), row, false));
            Type("etDataFieldDecimal", "300");
            Tap("btnOk");
            DeviceProgram.Run(new StringReader("menu action_dot\nmenu orderproduct_receiveFromRegister\ntap btnReceiveOk\n"), new StringWriter());
            Until(() => _app.Scalar("SELECT count(*) FROM tMessdaten") == (row + 1).ToString(), "the delivery is stored");
        }
        WalkToTheFirstOrder();
        Receive(0);
        // The app and its PPCC start again as a new process does; the meter is the same.
        AppHost.Reset();
        // Together with AppHost.Reset, clearing MvvmCross's setup singleton lets Boot run the
        // app's setup again rather than reuse the first run's.
        MvvmCross.Platforms.Android.Core.MvxAndroidSetupSingleton.ClearSingleton();
        _app.Boot();
        Receive(1);
        // Ordered by id, the two receipts are 1 and 2, so the receipt count carried on across the
        // restart instead of starting again.
        Assert.Equal("1 2", _app.Scalar("SELECT group_concat(receiptID, ' ') FROM (SELECT receiptID FROM tMessdaten ORDER BY id)"));
    }

    [Fact]
    public void A_flush_moves_stock_from_diesel_into_heating_oil_and_is_stored_as_measuring_data()
    {
        WalkToTheFirstOrder();
        Assert.True(AppHost.PickRow(Shown<View>("orderproductmvxlinlay"), 0));
        Menu("action_dot");
        Menu("orderproductdetail_flush");
        // The driver is asked first whether to receive the register's deliveries instead.
        Shown<View>("btnMessageBox2", "No");
        // btnMessageBox2 is the "No" just checked, so the driver declines the receive and goes on
        // to the flush.
        Tap("btnMessageBox2");
        Shown<View>("spSettingsField");
        Type("etDataFieldDecimal", "40");
        Tap("btnOk");

        // Worked through: product 2 rises from 3000 to 3040 and product 1 falls from 8000 to 7960,
        // both by the 40 entered.
        Until(() => _app.Scalar("SELECT STAND FROM tLager WHERE artID = 2") == "3040", "the flushed quantity is heating oil");
        Assert.Equal("7960", _app.Scalar("SELECT STAND FROM tLager WHERE artID = 1"));
        // artIDVon = 1 records that the flushed 40 came from product 1.
        Assert.Equal("40", _app.Scalar("SELECT menge FROM tMessdatendetails WHERE artID = 2 AND artIDVon = 1"));
        Shown<View>("orderproductmvxlinlay"); // the flush closes the product detail
    }

    [Fact]
    public void The_products_screen_recreated_follows_the_registers_state_once()
    {
        WalkToTheFirstOrder();
        // Keeps the old view so the wait below can tell the recreated one apart from it.
        var list = Shown<View>("orderproductmvxlinlay");
        // The app recreates its screen when the font scale or the theme changed while it was away.
        AppHost.RunOnUi(() => AppHost.TopActivity.Recreate());
        // The property pattern matches only a shown view, and the reference comparison requires it
        // to be a different view from the one kept before.
        Until(() => DeviceProgram.Find("orderproductmvxlinlay") is { IsShown: true } shown && shown != list, "the recreated screen shows the products");

        DortaRia.Core.Tour.IRegisterUI registerUi = null;
        // Runs on the UI thread. Single fails unless exactly one OrderProductView fragment is
        // attached.
        AppHost.RunOnUi(() => registerUi = ((AndroidX.Fragment.App.FragmentActivity)AppHost.TopActivity).SupportFragmentManager.Fragments
            .OfType<DortaRia.Droid.Views.OrderProductView>().Single().ViewModel.RegisterUi);
        // Reads the private instance field named PropertyChanged on RegisterUI, which holds the
        // event's delegate.
        var handlers = (System.ComponentModel.PropertyChangedEventHandler)typeof(DortaRia.Core.Tour.RegisterUI)
            .GetField("PropertyChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(registerUi);
        // The predicate counts handlers targeting any OrderProductView. Exactly one means the new
        // view subscribed and the destroyed view's handler is not left behind.
        Assert.Single(handlers.GetInvocationList(), h => h.Target is DortaRia.Droid.Views.OrderProductView);
    }
}
