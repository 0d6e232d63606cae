/*
 * Checks shared helpers and data contracts without a device. The helpers are an integer comparer,
 * string and flag-enum extensions, and route text parsing and export. The contracts are receipt
 * cloning, signing results, case flags and date handling through JSON and DataContract
 * serialisation, device update versions, and watcher command text and notifications. Receipt
 * builds a fresh instance on every call, so one test's changes cannot reach another.
 */
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.Json;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.DeviceDataUpdate;
using DortaRia.Common.Extensions;
using Fahrverkauf.Server.Utils.Route;
using Fahrverkauf.Server.Watcher.MobileDeviceWebService.Contract;
using JaldeRo.Server.ReceiptSigning.Contract;
using PrivaNor.Fahrverkauf.Server.Watcher.Contract;
using Xunit;

namespace DortaRia.Tests.Libs;

/// <summary>Parts 001, 002, 003, 006, 007 and 009: helpers and contracts.</summary>
public class ContractTests
{
    [Fact]
    public void Comparer_orders_positives_then_negatives_and_first_letter_is_found()
    {
        var list = new List<int> { 3, -1, 0, -5, 2, -2 };
        list.Sort(new PositiveFollowedByNegativeIntegerComparer());
        // Non-negative numbers come first in ascending order, then negative ones ordered by
        // closeness to zero. {3,-1,0,-5,2,-2} becomes 0,2,3,-1,-2,-5, so zero is sorted among the
        // positives.
        Assert.Equal(new[] { 0, 2, 3, -1, -2, -5 }, list);

        // Returns the first letter after the leading digits and space, upper case when the flag is
        // true, and "?" when the text has no letter.
        Assert.Equal("A", "12 abc".GetFirstLetterInString(true));
        Assert.Equal("a", "12 abc".GetFirstLetterInString(false));
        Assert.Equal("?", "12 3".GetFirstLetterInString(true));
        Assert.Throws<NullReferenceException>(() => ((string)null).GetFirstLetterInString(true));
    }

    [Fact]
    public void Enum_flag_helpers_test_membership()
    {
        // Contains is true only when every bit of its argument is set. CanBus|Ignition fails
        // because CanBus is missing, even though Ignition is present.
        var config = DeviceConfig.Ignition | DeviceConfig.TempSensor2;
        Assert.True(config.Contains(DeviceConfig.TempSensor2));
        Assert.False(config.Contains(DeviceConfig.CanBus));
        Assert.False(config.Contains(DeviceConfig.CanBus | DeviceConfig.Ignition));
        Assert.True((DeviceTyp.GpsBox | DeviceTyp.DortaRia).Contains(DeviceTyp.GpsBox));
        Assert.False(DeviceTyp.GpsBox.Contains(DeviceTyp.Munex));

        Assert.True(DippingType.PercentWithPercentageLabel.IsPercent());
        Assert.False(DippingType.Inch.IsPercent());
        Assert.True(SafetyGroup.Logout.CheckedMeansTrue());
        Assert.False(SafetyGroup.Order.CheckedMeansTrue());
        Assert.True(ZusFeldDatenTyp.IntegerDualEntry.RequiresDualEntry());
        Assert.False(ZusFeldDatenTyp.Text.RequiresDualEntry());
    }

    [Fact]
    public void Route_text_exports_to_db_navigation_and_gpx_formats()
    {
        // Each line is trimmed before parsing. The non-numeric line and the line with four
        // comma-separated parts are dropped, so only the first and last lines give coordinates.
        var coords = "48.1,11.5\nnot a line\n48,1,11,5\n 48.2 , -11.6 \n".ToCoordinates();
        Assert.Equal(2, coords.Count);
        Assert.Equal(-11.6, coords[1].Longitude);

        // The DB form writes eight decimals per value and ends every line with
        // Environment.NewLine.
        Assert.Equal("48.10000000,11.50000000" + Environment.NewLine + "48.20000000,-11.60000000" + Environment.NewLine,
                     coords.ToDbString());
        // The JSON export scales degrees by 100000 and writes longitude as x and latitude as y:
        // 11.5 becomes x 1150000, and 48.1 becomes y 4810000.
        Assert.Equal("{\"polygon\":{\"$type\":\"LineString\",\"lineString\":{\"$type\":\"PlainLineString\",\"points\":[" +
                     "{\"x\":1150000,\"y\":4810000},{\"x\":-1160000,\"y\":4820000}]}}}",
                     "48.1,11.5\n48.2,-11.6".ToCyradexJsonString());
        // GPX output writes each value in its shortest form, for example 48.2 rather than
        // 48.20000000.
        Assert.Contains("<trkpt lat=\"48.2\" lon=\"-11.6\"/>", "48.1,11.5\n48.2,-11.6".ToGpxTrackString());
        Assert.Contains("<rtept lat=\"48.1\" lon=\"11.5\"/>", "48.1,11.5".ToGpxRouteString());
    }

    [Fact]
    public void Route_text_ignores_the_current_culture_and_empty_input()
    {
        // The culture is restored in finally, so the German decimal comma does not reach other
        // tests on this thread.
        var before = CultureInfo.CurrentCulture;
        try
        {
            // Under de-DE the comma is the decimal separator, yet "48.5" still parses as 48.5 and
            // is written with a point. So parsing and formatting ignore the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            var coords = "48.5,11.25".ToCoordinates();
            Assert.Equal(48.5, coords[0].Latitude);
            Assert.StartsWith("48.50000000,11.25000000", coords.ToDbString());
        }
        finally
        {
            CultureInfo.CurrentCulture = before;
        }
        // Null text gives an empty list, and empty text gives an empty points array in the JSON.
        Assert.Empty(((string)null).ToCoordinates());
        Assert.Contains("\"points\":[]", "".ToCyradexJsonString());
    }

    [Fact]
    public void Route_text_never_filled_exports_no_points()
    {
        Assert.Contains("\"points\":[]", ((string)null).ToCyradexJsonString());
    }

    private static UnsignedReceipt Receipt() => new UnsignedReceipt
    {
        DeviceId = 7, SaleId = 12, CompanyId = 3, ReceiptNumber = "R-1", Type = ReceiptType.Cash,
        ReceiptDate = new DateTimeOffset(2024, 3, 1, 10, 30, 0, TimeSpan.FromHours(2)),
        AmountIncl = 119m, AmountCashDiscount = 2m,
        Items = new List<ReceiptItem> { new ReceiptItem { Position = 1, Quantity = 2m, AmountIncl = 119m, TaxPercent = 19m } }
    };

    [Fact]
    public void Receipt_contract_clones_inverts_fails_and_localizes()
    {
        var receipt = Receipt();
        // Clone must copy the items as well. Inverting the clone negates its amounts and
        // quantities but not the tax percent, and the original's quantity stays 2.
        var cancel = receipt.Clone();
        cancel.InvertAmounts();
        Assert.Equal(-119m, cancel.AmountIncl);
        Assert.Equal(-2m, cancel.Items[0].Quantity);
        Assert.Equal(19m, cancel.Items[0].TaxPercent);
        Assert.Equal(2m, receipt.Items[0].Quantity);

        // A signed receipt built from an error message is a failure that carries the message, and
        // its data still equals the unsigned source.
        var failed = new SignedReceipt(receipt, "signer offline");
        Assert.False(failed.Success);
        Assert.Equal("signer offline", failed.ErrorMessage);
        Assert.True(failed.DataEquals(receipt));

        // Localising to Germany adds the Germany and ImplicitTransaction flags. Localising that
        // result to Austria leaves only the Austria flag beside PosReceipt, and DeLocalize strips
        // the country flags back to the plain case.
        var german = ReceiptCase.PosReceipt.Localize(CountryCode.Germany);
        Assert.Equal(ReceiptCase.Germany | ReceiptCase.ImplicitTransaction | ReceiptCase.PosReceipt, german);
        Assert.Equal(ReceiptCase.Austria | ReceiptCase.PosReceipt, german.Localize(CountryCode.Austria));
        Assert.Equal(ReceiptCase.PosReceipt, german.DeLocalize());
    }

    [Fact]
    public void Receipt_dates_keep_their_offset_through_both_serializers()
    {
        var receipt = Receipt();
        // The JSON round trip keeps both the two-hour offset and the instant.
        var json = JsonSerializer.Deserialize<UnsignedReceipt>(JsonSerializer.Serialize(receipt));
        Assert.Equal(TimeSpan.FromHours(2), json.ReceiptDate.Offset);
        Assert.Equal(receipt.ReceiptDate, json.ReceiptDate);

        var serializer = new DataContractSerializer(typeof(UnsignedReceipt));
        using var stream = new MemoryStream();
        serializer.WriteObject(stream, receipt);
        stream.Position = 0;
        var copy = (UnsignedReceipt)serializer.ReadObject(stream);
        // The DataContract form is the round-trip ISO text with seven fraction digits and the
        // offset. Setting text in another layout throws FormatException.
        Assert.Equal("2024-03-01T10:30:00.0000000+02:00", copy.ReceiptDateStr);

        Assert.Throws<FormatException>(() => receipt.ReceiptDateStr = "01.03.2024");
    }

    [Fact]
    public void Device_update_versions_tell_included_and_initial_data()
    {
        var response = new UpdateResponse
        {
            Versions = new List<UpdateVersion>
            {
                new UpdateVersion { Typ = VersionTyp.Grunddaten, Version = 5, UpdateFromVersion = -1, FileName = "art.zip" },
                new UpdateVersion { Typ = VersionTyp.Tourdaten, Version = 9, UpdateFromVersion = 8 }
            }
        };
        // After a JSON round trip only the entry with a FileName reports Included. IsInitialData
        // is true for UpdateFromVersion -1 and false for 8.
        var copy = JsonSerializer.Deserialize<UpdateResponse>(JsonSerializer.Serialize(response));
        Assert.Equal(new[] { VersionTyp.Grunddaten }, copy.Versions.Where(v => v.Included).Select(v => v.Typ));
        Assert.True(copy.Versions[0].IsInitialData);
        Assert.False(copy.Versions[1].IsInitialData);
        Assert.True(DeviceOperatingSystem.WinMobile.RequiresLiveUpdate());
        Assert.False(DeviceOperatingSystem.Android.RequiresLiveUpdate());
    }

    [Fact]
    public void Watcher_commands_round_trip_and_notifications_merge()
    {
        // The command text is "ServiceAction;device id;numeric action", here with 42 as the device
        // id, and parsing gives both values back.
        var command = DeviceServiceAction.ClearLastViewAndRestart.ToCommandString(42);
        Assert.Equal("ServiceAction;42;2", command);
        Assert.Equal(DeviceServiceAction.ClearLastViewAndRestart, command.ToDeviceServiceAction(out var deviceId));
        Assert.Equal(42, deviceId);

        var pending = new DeviceNotification { ServiceAction = DeviceServiceAction.BackupAllData };
        // ComplementWith takes NewDataAvailable from the other notification. It keeps the pending
        // action when the other's action is None, but a real action in the other notification
        // replaces it.
        pending.ComplementWith(new DeviceNotification { NewDataAvailable = true, ServiceAction = DeviceServiceAction.None });
        Assert.True(pending.NewDataAvailable);
        Assert.Equal(DeviceServiceAction.BackupAllData, pending.ServiceAction);
        pending.ComplementWith(new DeviceNotification { ServiceAction = DeviceServiceAction.ClearLastViewAndRestart });
        Assert.True(pending.NewDataAvailable);
        Assert.Equal(DeviceServiceAction.ClearLastViewAndRestart, pending.ServiceAction);

        var inventory = new TrailerInventory { ChangeDateStr = "2024-05-01T10:20:30" };
        Assert.Equal(new DateTime(2024, 5, 1, 10, 20, 30), inventory.ChangeDate);
    }

    [Fact]
    public void Watcher_commands_reject_malformed_text()
    {
        // Too few fields or a wrong prefix throw ArgumentException, and a non-numeric device id
        // throws FormatException.
        Assert.Throws<ArgumentException>(() => "ServiceAction;42".ToDeviceServiceAction(out _));
        Assert.Throws<ArgumentException>(() => "Restart;42;1".ToDeviceServiceAction(out _));
        Assert.Throws<FormatException>(() => "ServiceAction;abc;1".ToDeviceServiceAction(out _));
    }
}
