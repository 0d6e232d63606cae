/*
 * Exercises the tour list on the device: creating, closing and reopening tours, the tour info, the
 * print dialog, and restarting the app. The constructor walks each fresh app to the tour list, so
 * every test starts there, and Dispose closes the app. Printed checks what was printed by reading
 * the app's output files from the device's external out folder. Several tests drive the UI with a
 * command script through DeviceProgram.Run. They read the top activity on the UI thread through
 * AppHost.RunOnUi.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using DeviceProgram = AndroidDevice.Device;
using DortaRia.Core.MultiplatformClasses;
using DortaRia.Droid.Views;
using DortaRia.Tests.AppStart;
using MvvmCross.Platforms.Android.Core;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsTour;

/// <summary>
/// The tour list's jobs on the device: a new tour, closing one with a swipe (and taking the close back), the tour
/// info, the tour print dialog, and the app started again on the tour list.
/// </summary>
[Collection("PPCC")]
public sealed class TourListJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public TourListJobsTests() => _app.WalkToTourList();

    public void Dispose() => _app.Dispose();

    /// <summary>
    /// Returns the text of the first TourDocument_*.lst file that contains the given marker, or
    /// null when none does. The folder is checked first because it only exists once something has
    /// been printed, and GetFiles throws on a missing folder.
    /// </summary>
    private string Printed(string document) => Directory.Exists(Path.Combine(_app.Folder, "device", "external", "out"))
        ? Directory.GetFiles(Path.Combine(_app.Folder, "device", "external", "out"), "TourDocument_*.lst").Select(File.ReadAllText).FirstOrDefault(t => t.Contains(document))
        : null;

    [Fact]
    public void A_new_tour_is_closed_with_a_swipe_taken_back_closed_again_and_its_tour_papers_printed()
    {
        Tap("New tour");
        var tours = Shown<ViewGroup>("tourlist_list");
        // The new tour appears as a second row showing -1.
        Until(() => tours.ChildCount == 2 && Texts(tours).Contains("-1"), "the new tour is listed");

        // The swipe starts a pending close that can still be taken back. After Undo the test also
        // waits until PendingTimedActions has no ids left, proving the timed close was cancelled
        // and not merely hidden.
        Assert.True(AppHost.Swipe(tours, 0, true));
        var undo = Shown<Button>("btnTourUndoClose");
        Assert.True(AppHost.Tap(undo));
        Until(() => !undo.IsShown && PendingTimedActions.Ids.Count == 0, "the close is taken back");

        Assert.True(AppHost.Swipe(tours, 0, true));
        // This time the close is confirmed, which must remove the tour from the list and print its
        // papers.
        Tap("btnMessageBox1");
        Until(() => tours.ChildCount == 1 && !Texts(tours).Contains("-1"), "the closed tour leaves the list");
        Until(() => Printed("tour papers -1") != null, "the tour papers of the closed tour are printed");
    }

    [Fact]
    public void A_closed_tours_papers_are_printed_before_the_driver_is_told_so()
    {
        // Left on the print message (the app quit there), the closed tour still has its papers.
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("tourlist_list"), 0, true));
        Tap("btnMessageBox1");
        // The message is still showing while the papers already exist, so printing happens before
        // the driver is told.
        Until(() => DeviceProgram.Find("btnMessageBox1") is { IsShown: true } && Printed("tour papers T-0001") != null, "the papers are printed under the message");
    }

    [Fact]
    public void A_close_whose_trip_summary_is_left_keeps_the_tour_open()
    {
        // The started new tour's close shows its trip summary, whose signature is cancelled and which is left.
        DeviceProgram.Run(new StringReader("tap New tour\nrow tourlist_list 0\ntap btnTourNew\nback\nswipe tourlist_list 0 left\n"), new StringWriter());
        // With no stop closed the summary's own Play asks for the signature at once, over the summary.
        bool asked = false;
        Until(() =>
        {
            // TopActivity is read on the UI thread. The flag set there is returned to Until, which
            // retries until the summary is on top with its Cancel button shown.
            AppHost.RunOnUi(() => asked = AppHost.TopActivity is TourSummaryView && DeviceProgram.Find("btnCancel") is { IsShown: true });
            return asked;
        }, "the summary asks for its signature");
        DeviceProgram.Run(new StringReader("tap btnCancel\nmenu home\n"), new StringWriter());
        var tours = Shown<ViewGroup>("tourlist_list");
        // "is not { IsShown: true }" holds when the undo button is missing or hidden, so either
        // state counts as no pending close.
        Until(() => Texts(tours).Contains("-1") && DeviceProgram.Find("btnTourUndoClose") is not { IsShown: true }, "the tour stays open");
    }

    [Fact]
    public void A_close_with_no_stop_closed_asks_the_summary_signature_over_the_summary_once()
    {
        DeviceProgram.Run(new StringReader("row tourlist_list 0\nmenu action_dot\nmenu tour_menu_close\ntap btnMessageBox1\n"), new StringWriter());
        Assert.True(AppHost.Draw(Shown<View>("signature")));
        Activity under = null;
        AppHost.RunOnUi(() => under = AppHost.TopActivity);
        Assert.IsType<TourSummaryView>(under); // with no stop closed the signature is asked at once, over the summary
        Type("etDataFieldText", "K. Hill");
        Tap("btnOk");
        Tap("btnMessageBox1");
        var tours = Shown<ViewGroup>("tourlist_list");
        // No rows left and no dialog on top means the tour closed and the signature was not asked
        // a second time. The single tSignatur row of typ 3 confirms the signature was stored once.
        Until(() => tours.ChildCount == 0 && AppHost.TopDialog == null, "the tour closes and no signature is asked again");
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tSignatur WHERE typ = 3"));
    }

    [Fact]
    public void Quit_on_the_print_message_of_a_close_from_the_tour_the_app_comes_back_on_the_tour_list()
    {
        DeviceProgram.Run(new StringReader("row tourlist_list 0\nmenu action_dot\nmenu tour_menu_close\ntap btnMessageBox1\n"), new StringWriter());
        Assert.True(AppHost.Draw(Shown<View>("signature")));
        Type("etDataFieldText", "K. Hill");
        Tap("btnOk");
        bool told = false;
        Until(() =>
        {
            // The print message must be showing over MainMenuView before the restart, so the app
            // quits at exactly that point.
            AppHost.RunOnUi(() => told = AppHost.TopActivity is MainMenuView && DeviceProgram.Find("btnMessageBox1") is { IsShown: true });
            return told;
        }, "the print message is shown over the tour");
        _app.Restart();
        Until(() => DeviceProgram.Find("tourlist_list") is { IsShown: true }, "the app comes back on the tour list");
    }

    [Fact]
    public void Play_waits_while_the_tour_is_being_closed_and_starts_it_again_after_Undo()
    {
        Assert.True(AppHost.Swipe(Shown<ViewGroup>("tourlist_list"), 0, true));
        Tap("btnMessageBox1");
        var undo = Shown<Button>("btnTourUndoClose");
        // Play is disabled while the close is pending, and Undo must enable it again.
        Assert.False(DeviceProgram.Find("btnTourListPlay").Enabled);
        Assert.True(AppHost.Tap(undo));
        Until(() => DeviceProgram.Find("btnTourListPlay").Enabled, "Play starts the tour again");
    }

    [Fact]
    public void A_tap_on_a_tour_shows_its_stops()
    {
        Tap("btnTourInfo");
        var stops = Shown<ViewGroup>("tourinfo_list");
        Until(() => Texts(stops).Contains("Lakeside Farm") && Texts(stops).Contains("Hilltop Garage"), "the tour's stops are listed");
        Tap("backarrowbutton");
        Until(() => DeviceProgram.Find("tourinfo_list") == null, "the tour info is closed");
    }

    [Fact]
    public void The_tour_print_dialog_prints_the_sales_log_chosen()
    {
        Menu("action_dot");
        Menu("tourlist_menu_print");
        var options = Shown<ListView>("lvTourPrintOptions");
        // Without a started tour only one option is listed, so row 0 is the sales log.
        Until(() => options.ChildCount == 1, "without a tour started only the sales log is offered");
        Assert.True(AppHost.PickRow(options, 0));
        Tap("btnOk");
        Until(() => Printed("sales log") != null, "the sales log is printed");
    }

    [Fact]
    public void The_sales_log_marks_a_sale_cancelled_from_the_receipts()
    {
        // A cancellation keeps the sale's one row (tVerkauf.Storno), no counter-row.
        JobsOffice.OfficeWorkTests.SavePaymentReceipt("30");
        AppHost.Back();
        PickFromDrawer("Receipts & payments");
        Row("lvReceipts", 0);
        Menu("action_dot");
        Menu("order_cancelsale");
        Tap("btnMessageBox1");
        Until(() => _app.Scalar("SELECT Storno FROM tVerkauf") == "1", "the receipt is cancelled");
        AppHost.Back();
        Menu("action_dot");
        Menu("tour_menu_print");
        Row("lvTourPrintOptions", 1);
        Tap("btnOk");
        Until(() => Printed("sales log") is { } log && log.Contains("10000 Lakeside Farm          30.00 cancelled"), "the sales log marks the cancelled sale");
    }

    [Fact]
    public void Started_again_the_app_shows_the_tour_list_filled_also_after_a_configuration_change()
    {
        // Resets the host and clears the MvvmCross setup singleton, so Boot runs the app's setup
        // again as on a cold start.
        AppHost.Reset();
        MvxAndroidSetupSingleton.ClearSingleton();
        _app.Boot();
        var tours = Shown<ViewGroup>("tourlist_list");
        Until(() => Texts(tours).Contains("T-0001"), "the tour list is filled");

        // The app recreates its screen when the font scale or the theme changed while it was away.
        AppHost.RunOnUi(() => AppHost.TopActivity.Recreate());
        // A list instance different from the first proves the activity was rebuilt, and the
        // rebuilt list must still show the tour.
        Until(() => DeviceProgram.Find("tourlist_list") is ViewGroup list && list != tours && Texts(list).Contains("T-0001"), "the recreated screen shows the tour list");
    }
}
