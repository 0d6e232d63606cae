/*
 * Feeds comma-separated FMS serial lines through SquarellReader and the per-type readers, then
 * checks the typed records they return. A line's leading tag picks the record type: $FMS1 to $FMS4
 * each have their own record, while $ExtendedVersion and $Version= both give VersionFMS. Lines
 * with other tags are dropped from the list. A field that fails to parse keeps its default while
 * the rest of the record still fills. A line with too few fields yields null.
 */
using DortaRia.Common.Squarell;
using Xunit;

namespace DortaRia.Tests.Libs;

/// <summary>Part 012: Squarell FMS serial lines into records.</summary>
public class SquarellTests
{
    /// <summary>
    /// Twenty fields follow the tag; the bad-field test swaps out only the odometer value.
    /// </summary>
    private const string Fms1 = "$FMS1,123456.5,8012.25,4411.1,82.5,1450,37,1,22.5,0,1,1,0.5,76.4,88,1.7,6100,7200,5200,0,15000";
    /// <summary>
    /// This short FMS3 line ends at the vehicle speed. The long form appends two driver ids, the
    /// odometer and total fuel.
    /// </summary>
    private const string Fms3Short = "$FMS3,1,3,0,0,1,0,2,0,0,1,0,0,81.5";

    [Fact]
    public void Reader_parses_every_line_type()
    {
        var records = new SquarellReader().ReadList(new List<string>
        {
            Fms1,
            "$FMS2,TRUCK7,AB-123-C,2024,5,1,10,20,30,0,2",
            Fms3Short + ",DRV1,DRV2,123456.5,8012.25",
            "$FMS4,3600,1200,300,1.5,60,0.4,25,30,12,200,400,55.5,700,90",
            "$ExtendedVersion,SQ10,98765,DcfA,2,31,4,5",
            "$Version=1.2.3",
            "$GPRMC,unrelated"
        });
        // Seven lines yield six records, because the $GPRMC line is skipped.
        Assert.Equal(6, records.Count);

        var fms1 = Assert.IsType<FMS1>(records[0]);
        Assert.Equal(123456.5, fms1.OdoMeterKm);
        Assert.Equal(82.5, fms1.ActualSpeed);
        // Switch fields read 1 as true and 0 as false.
        Assert.True(fms1.KickdownSwitch);
        Assert.False(fms1.BrakeSwitch);
        Assert.True(fms1.PTOActive);
        Assert.Equal(76.4, fms1.FuelLevel);
        Assert.Equal(15000, fms1.ServiceDistance);

        var fms2 = Assert.IsType<FMS2>(records[1]);
        Assert.Equal("AB-123-C", fms2.VehicleRegistrationNr);
        // The date is built from six fields, year through second: 2024, 5, 1, 10, 20, 30.
        Assert.Equal(new DateTime(2024, 5, 1, 10, 20, 30), fms2.Date);
        Assert.Equal(2, fms2.LocalHourOffset);

        var fms3 = Assert.IsType<FMS3>(records[2]);
        // Numeric tachograph fields map to the TachoWorkState and TachoTimeState enumerations.
        Assert.Equal(TachoWorkState.Drive, fms3.TachoWorkStateDriver1);
        Assert.True(fms3.TachoDriver1CardPresent);
        Assert.Equal(TachoTimeState.At_4hr_30m, fms3.TachoTimeStateDriver1);
        Assert.Equal(81.5, fms3.TachoVehicleSpeed);
        Assert.Equal("DRV2", fms3.Driver2ID);
        Assert.Equal(8012.25, fms3.TotalFuel);

        var fms4 = Assert.IsType<FMS4>(records[3]);
        Assert.Equal(3600, fms4.DurationDriving);
        Assert.Equal(0.4, fms4.FuelUsedDuringPTO);
        Assert.Equal(90, fms4.DurationofAcceleration);

        var version = Assert.IsType<VersionFMS>(records[4]);
        Assert.Equal(("SQ10", 98765, 5), (version.DeviceCode, version.DeviceSerialNumber, version.GDSVersion));
        Assert.Equal("1.2.3", Assert.IsType<VersionFMS>(records[5]).DCFVersion);
    }

    [Fact]
    public void Bad_fields_keep_defaults_and_short_lines_are_refused()
    {
        var reader = new SquarellReader();
        // With the odometer replaced by "n/a", OdoMeterKm stays 0 while the following TotalFuel
        // field still parses.
        var fms1 = Assert.IsType<FMS1>(reader.Read(Fms1.Replace("123456.5", "n/a")));
        Assert.Equal(0, fms1.OdoMeterKm);
        Assert.Equal(8012.25, fms1.TotalFuel);

        // Too few fields, an empty line, and a version line with two '=' signs each give null.
        Assert.Null(reader.Read("$FMS1,1,2,3"));
        Assert.Null(reader.Read(""));
        Assert.Null(reader.Read("$Version=1=2"));

        // The short FMS3 line is accepted; the fields it lacks keep their defaults.
        var shortFms3 = Assert.IsType<FMS3>(reader.Read(Fms3Short));
        Assert.Null(shortFms3.Driver1ID);
        Assert.Equal(0, shortFms3.Odometer);

        Assert.Equal(81.5, ((FMS3)new FMS3Reader().ReadTachoVehicleSpeedOnly(Fms3Short)).TachoVehicleSpeed);
        Assert.Null(((FMS3)new FMS3Reader().ReadDriver1IDOnly(Fms3Short)).Driver1ID);
        // Month 13 cannot form a date, so Date stays DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, ((FMS2)new FMS2Reader().ReadDateOnly("$FMS2,V,R,2024,13,1,10,20,30,0,2")).Date);
    }

    [Fact]
    public void Long_fms3_line_with_an_empty_odometer_keeps_the_record()
    {
        // An empty odometer field in the long FMS3 form still gives a record: Odometer is 0 and
        // TotalFuel parses.
        var fms3 = Assert.IsType<FMS3>(new SquarellReader().Read(Fms3Short + ",DRV1,DRV2,,8012.25"));
        Assert.Equal(0, fms3.Odometer);
        Assert.Equal(8012.25, fms3.TotalFuel);
    }
}
