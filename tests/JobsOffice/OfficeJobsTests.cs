/*
 * Each test starts a fresh app on the device, walked to the tour list, and disposes it afterwards.
 * The PPCC collection keeps these device tests from running at the same time. The tests open a
 * screen from the drawer or a menu, type and tap by view id, and wait with Until for lists and
 * sums to change before checking the texts shown.
 */
using Android.App;
using Android.Widget;
using DortaRia.Tests.AppStart;
using Xunit;
using static DortaRia.Tests.AppStart.AppOnDevice;

namespace DortaRia.Tests.JobsOffice;

/// <summary>The driver's office work from the main menu on the device: cash balance, messages, time log.</summary>
[Collection("PPCC")]
public sealed class OfficeJobsTests : IDisposable
{
    private readonly AppOnDevice _app = new();

    public OfficeJobsTests() => _app.WalkToTourList();

    public void Dispose() => _app.Dispose();

    [Fact]
    public void A_new_expense_shows_in_the_cash_balance()
    {
        PickFromDrawer("Cash balance");
        Shown<TextView>("tvCashBalanceSum");
        Menu("action_dot");
        Menu("cashBalance_newExpense");
        Shown<TextView>("spDataField", "Parking");
        Tap("spDataField");
        // Picking row 0 keeps Parking, the category that was already shown.
        Row("spDataField", 0);
        Shown<TextView>("spDataField", "Parking");
        Type("etExpenseAmount", "12.50");
        Type("etExpenseReceiptNr", "P-7");
        Tap("btnExpensePlay");

        var list = Shown<ListView>("lvCashBalance");
        Until(() => list.ChildCount == 1, "the expense is listed");
        // The expense is listed with a negative amount and without its trailing zero: 12.50
        // becomes -12.5.
        Assert.Equal(new[] { "Nr.: P-7", "Parking", "-12.5" }, Texts(list.GetChildAt(0)));
        Shown<TextView>("tvCashBalanceSum", "-12.5");
    }

    [Fact]
    public void An_emptied_expense_amount_is_no_amount_and_nothing_is_stored()
    {
        PickFromDrawer("Cash balance");
        Shown<TextView>("tvCashBalanceSum");
        Menu("action_dot");
        Menu("cashBalance_newExpense");
        Type("etExpenseAmount", "12.50");
        // The second Type replaces the 12.50, so Play must end up disabled.
        Type("etExpenseAmount", "");
        Assert.False(Shown<Button>("btnExpensePlay").Enabled, "the 12.50 typed before is not stored");
    }

    [Fact]
    public void The_office_message_is_listed_and_a_message_sent_to_the_office_is_stored_as_outgoing()
    {
        PickFromDrawer("Messages");
        var list = Shown<ListView>("messageList");
        Until(() => list.ChildCount == 1, "the office's message is listed");
        Assert.Equal(new[] { "Westhill order", "Hilltop Garage asks for delivery before noon." }, Texts(list.GetChildAt(0)).Take(2));

        Menu("action_plus");
        Type("etMessageHeading", "Tanker 1");
        Type("etMessageContent", "Pump of compartment 2 is slow.");
        Tap("btnMessageSend");

        // The sent counter reads 1 once the message is stored as outgoing.
        Shown<Button>("btnMessagesSent", "1");
        Tap("btnMessagesSent");
        list = Shown<ListView>("messageList");
        Until(() => list.ChildCount == 1, "only the sent message is listed");
        Assert.Equal(new[] { "Tanker 1", "Pump of compartment 2 is slow." }, Texts(list.GetChildAt(0)).Take(2));
    }

    [Fact]
    public void A_new_time_log_entry_shows_in_the_time_log()
    {
        PickFromDrawer("Timelog");
        var list = Shown<ListView>("timelog_list");
        // Each test's fresh app starts with an empty time log.
        Assert.Equal(0, list.ChildCount);

        Menu("action_plus");
        // The dialog's prefilled start time is kept, to compare it with the listed entry.
        var from = Shown<TextView>("createtimelogfrom").Text;
        Tap("btnSave");

        Until(() => list.ChildCount == 1, "the entry is listed");
        Assert.Equal(new[] { "Work", from }, Texts(list.GetChildAt(0)).Take(2));
    }

    [Fact]
    public void A_time_log_entry_opened_for_editing_can_be_deleted()
    {
        PickFromDrawer("Timelog");
        var list = Shown<ListView>("timelog_list");
        Menu("action_plus");
        Tap("btnSave");
        Until(() => list.ChildCount == 1, "the entry is listed");

        // The edit dialog of the only entry offers Delete.
        Tap("btnTimeLogEdit");
        Tap("btnDelete");
        Until(() => list.ChildCount == 0, "the deleted entry is gone");
    }
}
