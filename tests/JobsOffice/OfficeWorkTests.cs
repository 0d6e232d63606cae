/*
 * Drives the driver's office and stop screens on the device through AppOnDevice's helpers.
 * Outcomes are checked in the app's database, in the printouts in the device's out folder, and in
 * the toast text written to AppHost.Output. Each test starts a fresh app at the tour list, while
 * CustomerTimeLogTests starts from the login instead. SavePaymentReceipt, FieldAfter and Views are
 * shared helpers: FieldAfter and Views walk the view tree of the front screen, and
 * CustomerTimeLogTests reuses Views.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using DortaRia.Common.DB.Enums;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsOffice;

/// <summary>
/// The driver's office work on the device: reading a message, a break and the customer time log, the receipts,
/// a payment receipt, the general assessment, the theme and the register's article check.
/// </summary>
[Collection("PPCC")]
public sealed class OfficeWorkTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public OfficeWorkTests() => _app.WalkToTourList();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void The_general_assessment_opens_ten_times_without_a_dialog_left_and_is_saved_as_general()
    {
        // Runs ten rounds of opening the assessment and backing out, each of which must leave no
        // dialog behind, before one assessment is saved.
        for (var i = 0; i < 10; i++)
        {
            Menu("action_dot");
            Menu("tourlist_menu_assessment");
            Shown<Button>("btnAssessmentPlay");
            Until(() => AppHost.TopDialog == null, $"no dialog is left over the assessment ({i})");
            AppHost.Back();
            // Going back asks for confirmation, which is answered with the first message-box
            // button.
            Tap("btnMessageBox1");
            Shown<View>("tourlist_list");
            Until(() => AppHost.TopDialog == null, $"no dialog is left over the tour list ({i})");
        }

        Menu("action_dot");
        Menu("tourlist_menu_assessment");
        Tap("btnAssessmentPlay");
        // Until polls here because saving finishes after the tap returns.
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tAssessmentResult") == "1", "the assessment is saved");
        // The stored type is the enum's integer value as text, compared with the General member.
        Assert.Equal(((int)AssessmentResultType.General).ToString(), _app.Scalar("SELECT type FROM tAssessmentResult"));
    }

    /// <summary>From the first stop's order screen: a payment receipt R-7 of the amount, paid in cash, saved with Play.</summary>
    internal static void SavePaymentReceipt(string amount, bool onTour = false)
    {
        // Callers already on the tour skip picking the first tour.
        if (!onTour)
            Row("tourlist_list", 0);
        Row("tour_list", 0);
        Menu("action_dot");
        Menu("order_paymentreceipt");
        Shown<TextView>("etDataFieldText", "Lakeside Farm");
        // The receipt text is typed into the first input after the Customer label, found by
        // walking the screen.
        Assert.True(AppHost.Type(FieldAfter("Customer"), "R-7"));
        Tap("etDataFieldDecimal");
        // Tapping the decimal field opens the payment details dialog.
        Until(() => AppHost.TopDialog != null, "the payment details are shown");
        var cash = FieldAfter("Cash Amount:");
        Assert.True(AppHost.Type(cash, amount));
        Tap("btnOk");
        // OK copies the cash amount back into the decimal field.
        Shown<TextView>("etDataFieldDecimal", amount);
        Tap("btnReceiptPlay");
        // Play returns to the stop's order screen, where the next step of a caller begins.
        Shown<Button>("btnOrderPlay");
    }

    /// <summary>The first text field after the label with the text on the screen in front.</summary>
    private static TextView FieldAfter(string label)
    {
        TextView field = null;
        // SkipWhile stops at the label, so the first EditText from there on is the input that
        // follows it in depth-first order. The walk runs on the UI thread because it reads views.
        AppHost.RunOnUi(() => field = Views(AppHost.ScreenRoot).SkipWhile(v => (v as TextView)?.Text != label).OfType<EditText>().FirstOrDefault());
        // A missing label, or no input after it, fails here.
        Assert.NotNull(field);
        return field;
    }

    /// <summary>
    /// A pre-order walk: each view comes first, then each child's subtree in child order.
    /// </summary>
    internal static IEnumerable<View> Views(View view) => new[] { view }.Concat(view is ViewGroup group
        ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i))) : Enumerable.Empty<View>());

    [Fact]
    public void A_payment_receipt_takes_the_amount_from_the_payment_details_and_is_saved_for_the_customer_and_printed()
    {
        SavePaymentReceipt("50");
        // Exactly one such row must exist, for customer 1 with a value of 50.
        Assert.Equal("1", _app.Scalar($"SELECT COUNT(*) FROM tVerkauf WHERE Belegart = 9 AND kundenID = 1 AND Wertin = 50"));
        // The cash amount from the dialog is stored under payment method 0.
        Assert.Equal("50", _app.Scalar("SELECT amount FROM tPaymentDetails WHERE paymentMethod = 0"));
        Assert.Equal("R-7", _app.Scalar("SELECT Text FROM tVerkauflinie WHERE eintrag = 1"));
        // The \s+ parts allow line breaks between the receipt number, the customer, Paid and the
        // amount.
        Printed(1, @"payment receipt 10000\s+Lakeside Farm\s+Paid\s+50");
        // DRUCKKZ must read 1 once the receipt has been printed.
        Assert.Equal("1", _app.Scalar("SELECT DRUCKKZ FROM tVerkauf"));
    }

    [Fact]
    public void A_payment_receipt_after_a_sale_that_followed_a_payment_receipt_is_saved_too()
    {
        SavePaymentReceipt("50");
        // Goes back to the stop list to sell at the second stop.
        AppHost.Back();
        Row("tour_list", 1);
        Tap("btnOrderPlay");
        Row("orderproductmvxlinlay", 0);
        Type("etProductAmount", "500");
        Tap("btnProductDetailPlay");
        Tap("btnOrderProductPlay");
        Tap("btnPrintSaleCash");
        Tap("Customer not present");
        // The sale is signed off with the customer marked as not present.
        Tap("btnSignaturePlay");
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tVerkauf") == "2", "the sale is stored");

        // onTour is set because the tour is already open, so the helper starts at the stop list.
        SavePaymentReceipt("20", onTour: true);
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tVerkauf WHERE Belegart = 9") == "2", "the second payment receipt is stored");
    }

    [Fact]
    public void An_emptied_payment_amount_shows_a_warning_that_tells_why_and_goes_once_an_amount_is_typed()
    {
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Menu("action_dot");
        Menu("order_paymentreceipt");
        Tap("etDataFieldDecimal");
        Until(() => AppHost.TopDialog != null, "the payment details are shown");
        var cash = FieldAfter("Cash Amount:");
        Assert.True(AppHost.Type(cash, ""));
        Tap("btnOk");
        var warning = Shown<Button>("warningIcon");
        // Taps print through AppHost.Output, so it is captured in a StringWriter and set back to
        // Console.Out once the message has been read.
        var printed = new StringWriter();
        AppHost.Output = printed;
        Assert.True(AppHost.Tap(warning));
        Until(() => printed.ToString().Contains("Payment amount must be entered"), "the warning's tap shows the message");
        AppHost.Output = Console.Out;
        Assert.True(AppHost.Type(cash, "50"));
        Tap("btnOk");
        // Typing 50 and confirming again must hide the warning.
        Until(() => warning.Visibility != ViewStates.Visible, "the warning is gone");
    }

    /// <summary>Waits for the n-th printout in the device's out folder to show the pattern.</summary>
    private void Printed(int n, string pattern)
    {
        // Printouts land in device/external/out below the app's folder.
        var printed = Path.Combine(_app.Folder, "device", "external", "out");
        // Waits until exactly n files exist and the newest one, by creation time, matches the
        // pattern. More or fewer files keep it waiting until Until gives up.
        Until(() => Directory.Exists(printed) && Directory.GetFiles(printed).Length == n
            && System.Text.RegularExpressions.Regex.IsMatch(File.ReadAllText(Directory.GetFiles(printed).OrderBy(File.GetCreationTimeUtc).Last()), pattern), $"printout {n} shows {pattern}");
    }

    [Fact]
    public void A_receipt_from_the_list_shows_its_details_is_printed_and_cancelled()
    {
        SavePaymentReceipt("50");
        AppHost.Back();
        Shown<View>("tour_list");
        AppHost.Back();
        Shown<View>("tourlist_list");
        // Both the stop list and the tour list are left before the receipts are opened from the
        // drawer.
        PickFromDrawer("Receipts & payments");
        Shown<ListView>("lvReceipts");
        // 10000 is the number the printout shows for the receipt saved above.
        Type("etReceiptSearch", "10000");
        Until(() => Shown<ListView>("lvReceipts").ChildCount == 1, "the search by number finds the receipt");
        Row("lvReceipts", 0);
        // Two text views must match: the customer's name and the total, shown with two decimals as
        // 50.00.
        Until(() => Views(AppHost.ScreenRoot).OfType<TextView>().Count(t => t.Text is "Lakeside Farm" or "50.00") == 2, "the receipt's details are shown with its total");

        Menu("action_dot");
        Menu("order_reprint");
        Printed(2, @"payment receipt 10000\s+Lakeside Farm\s+Paid\s+50");
        // Cancelling starts only once TempVerkauf is no longer in use after the reprint.
        Until(() => !DortaRia.Core.UI.Resolve<DortaRia.Core.IWorkContext>().TempVerkauf.IsInUse(), "the reprint is done");

        Menu("action_dot");
        Menu("order_cancelsale");
        // The cancellation is confirmed with the first message-box button.
        Tap("btnMessageBox1");
        Shown<View>("lvReceipts");
        // Storno must turn 1 on the only receipt row.
        Until(() => _app.Scalar("SELECT Storno FROM tVerkauf") == "1", "the receipt is cancelled");
    }

    [Fact]
    public void A_stop_without_an_assessment_of_its_own_offers_none()
    {
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Shown<Button>("btnOrderPlay");
        // Waits until no shown button reads Site check.
        Until(() => !Views(AppHost.ScreenRoot).OfType<Button>().Any(b => b.Text == "Site check" && b.IsShown), "the general assessment is not offered at the stop");
    }

    [Fact]
    public void Tapping_the_office_message_opens_it_and_marks_it_read()
    {
        PickFromDrawer("Messages");
        // At the start, only the office message is unread.
        Shown<Button>("btnMessagesUnread", "1");
        Row("messageList", 0);
        Shown<TextView>("tvMessageReadText", "Hilltop Garage asks for delivery before noon.");
        Tap("btnMessageRead1");
        Shown<Button>("btnMessagesRead", "1");
        Shown<Button>("btnMessagesUnread", "0");
        // Reading the message sets replyDate on message 1.
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tShortMessage WHERE id = 1 AND replyDate IS NOT NULL"));
    }

    [Fact]
    public void The_tour_list_shows_the_unread_office_message_until_it_is_read()
    {
        Shown<ImageView>("ivUnreadMessages");
        PickFromDrawer("Messages");
        Row("messageList", 0);
        Tap("btnMessageRead1");
        AppHost.Back();
        Shown<View>("tourlist_list");
        // Find returns null once the unread notice is gone from the tour list.
        Until(() => AndroidDevice.Device.Find("ivUnreadMessages") == null, "the notice is gone once the message is read");
    }

    [Fact]
    public void A_read_message_swiped_away_is_taken_back_with_its_undo()
    {
        PickFromDrawer("Messages");
        Row("messageList", 0);
        Tap("btnMessageRead1");
        Assert.True(AppHost.Swipe(Shown<ListView>("messageList"), 0, false));
        Tap("btnMessageUndoClose");
        // The archiving waits as a pending timed action; the undo must remove it, leaving no ids.
        Until(() => DortaRia.Core.MultiplatformClasses.PendingTimedActions.Ids.Count == 0, "the archiving is taken back");
        AppHost.Back();
        Shown<View>("tourlist_list");
        // After the undo, no message is archived.
        Assert.Equal("0", _app.Scalar("SELECT COUNT(*) FROM tShortMessage WHERE archived = 1"));
    }

    [Fact]
    public void The_theme_picked_in_the_settings_is_shown_and_applied()
    {
        PickFromDrawer("Settings");
        // The Default theme is shown before anything is picked.
        Assert.Equal(new[] { "Default" }, Texts(Shown<ViewGroup>("spSettingsField")));
        Tap("spSettingsField");
        Until(() => AppHost.TopDialog != null, "the themes are offered");
        TextView dark = null;
        // The themes are offered in a dialog, and the Dark row is looked up on the UI thread.
        AppHost.RunOnUi(() => dark = Views(AppHost.ScreenRoot).OfType<TextView>().Single(t => t.Text == "Dark"));
        Assert.True(AppHost.Tap(dark));

        Until(() => Texts(Shown<ViewGroup>("spSettingsField")).SequenceEqual(new[] { "Dark" }), "the theme picked is shown");
        // The top activity runs with the DarkTheme style, so the pick is applied as well as shown.
        Assert.Equal(Android.Content.Res.ResourceTable.GetId("style", "DarkTheme"), ((Android.Views.ContextThemeWrapper)AppHost.TopActivity).ThemeResId);
        Tap("Articles");
        Tap("btnOk");
        // The register's article answer is closed with OK and must not come back.
        Until(() => AppHost.TopDialog == null, "the register's answer is shown once");
    }

    [Fact]
    public void The_registers_articles_in_the_settings_list_what_its_article_table_lacks_or_names_otherwise()
    {
        PickFromDrawer("Settings");
        Tap("Articles");
        var checks = Shown<ViewGroup>("lvArticleChecks");
        // The list holds three rows: the first, then the two findings checked below.
        Until(() => checks.ChildCount == 3, "the register's answer is listed");
        // An article whose name differs lists both names after a resource key that is shown as it
        // is. An article missing from the app's table lists only its key.
        Assert.Equal(new[] { "200", "HEATING OIL", "ArticleCheck_wrong_nameHEATING OIL EL" }, Texts(checks.GetChildAt(1)));
        Assert.Equal(new[] { "300", "ADBLUE", "ArticleCheck_missingInDortaRia" }, Texts(checks.GetChildAt(2)));
    }

    [Fact]
    public void A_break_from_the_time_log_menu_is_stored_as_a_break()
    {
        Menu("action_timelog");
        Menu("timelog_menu_break");
        Shown<TextView>("createtimelogfrom");
        Tap("btnSave");
        Shown<View>("tourlist_list");
        // The break is stored with typ 5 and zeitID 2.
        Until(() => _app.Scalar("SELECT COUNT(*) FROM tZeiterfassung WHERE typ = 5 AND zeitID = 2") == "1", "the break is stored");
    }

    [Fact]
    public void The_break_dialog_shows_its_duration_as_hours_and_minutes()
    {
        Menu("action_timelog");
        Menu("timelog_menu_break");
        // The end first: set by hand, it no longer follows the clock.
        SetBreakTimes(("createtimelogto", "18:30"), ("createtimelogfrom", "18:10"));
        // 18:10 to 18:30 is twenty minutes, shown as 00:20.
        Shown<TextView>("00:20");
    }

    [Fact]
    public void A_break_ending_before_it_starts_tells_on_its_warning_icon_why_Save_is_disabled()
    {
        Menu("action_timelog");
        Menu("timelog_menu_break");
        // Starting at 23:59 and ending at 00:00 gives an end before the start.
        SetBreakTimes(("createtimelogto", "00:00"), ("createtimelogfrom", "23:59"));
        var printed = new StringWriter();
        AppHost.Output = printed;
        Tap("warningIcon");
        AppHost.Output = Console.Out;
        // The warning icon's tap shows the CreateTimeLog_0Seconds toast.
        Assert.Contains("[toast] CreateTimeLog_0Seconds", printed.ToString());
        Assert.False(Shown<View>("btnSave").Enabled);
    }

    /// <summary>Sets the open break dialog's times in the order given, each through its time picker.</summary>
    private static void SetBreakTimes(params (string Field, string Time)[] times)
    {
        foreach (var (field, time) in times)
        {
            // Tapping a time field opens its picker; the time is typed into it and confirmed with
            // okbtn, one field after the other.
            Tap(field);
            Assert.True(AppHost.Type(Shown<View>("IxrorioTimePickerDialog_Timepicker"), time));
            Tap("okbtn");
        }
    }
}

/// <summary>The customer time log at a stop, switched on (ShowCustomerTimeLog, tSVZ 276) for Karl Moser in the company data.</summary>
[Collection("PPCC")]
public sealed class CustomerTimeLogTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    /// <summary>
    /// Logs in with a cash value and a mileage, ticks both login check items and continues to the
    /// tour list.
    /// </summary>
    public CustomerTimeLogTests()
    {
        _app.WalkToLogin();
        LoginKarlWithCashAndMileage("150", "12345");
        var items = Shown<ListView>("lvLoginSafetyCheck");
        Until(() => items.ChildCount == 2, "the login check items are listed");
        Assert.True(AppHost.PickRow(items, 0));
        Assert.True(AppHost.PickRow(items, 1));
        Tap("btnLoginCheckPlay");
    }

    public void Dispose() => _app.Dispose();

    [Fact]
    public void The_time_at_the_customer_is_logged_before_the_delivery_starts()
    {
        Row("tourlist_list", 0);
        Row("tour_list", 0);
        Tap("btnOrderPlay");
        Tap("spCustomerTimeLogActivity");
        Until(() => AppHost.TopDialog != null, "the activities are offered");
        TextView activity = null;
        AppHost.RunOnUi(() => activity = OfficeWorkTests.Views(AppHost.ScreenRoot).OfType<TextView>().Single(t => t.Text == "Customer time"));
        Assert.True(AppHost.Tap(activity));
        Tap("btnCustomerTimeLogTimer");
        var entry = Shown<ViewGroup>("lvCustomerTimeLog");
        // The timer must show at least one second before it is stopped.
        Until(() => Texts(entry).Contains("00:00:01"), "the timer runs");
        Tap("btnCustomerTimeLogTimer");
        Tap("btnCustomerTimeLogFinish");

        Shown<Button>("btnOrderProductPlay");
        // Because the timer ran for at least a second, the stored entry's end must lie after its
        // beginning.
        Assert.Equal("1", _app.Scalar("SELECT COUNT(*) FROM tZeiterfassung WHERE typ = 10 AND zeitID = 3 AND extID1 = '1' AND ende > beginn"));
    }

    [Fact]
    public void A_customer_who_authorises_the_delivery_has_the_time_log_after_the_authorisation()
    {
        Row("tourlist_list", 0);
        // The stop is picked by its customer's name; this stop asks for a delivery authorisation
        // first.
        Tap("Harbour Hospital");
        Tap("btnOrderPlay");
        Type("etDeliveryAuthorizationName", "H. Ward");
        // A name and a drawn signature complete the authorisation.
        Assert.True(AppHost.Draw(Shown<View>("signature")));
        Tap("btnDeliveryAuthorizationPlay");
        Tap("btnMessageBox1");
        // Only after the authorisation and its confirmation does the customer time log's Finish
        // appear.
        Tap("btnCustomerTimeLogFinish");
        Shown<Button>("btnOrderProductPlay");
    }
}
