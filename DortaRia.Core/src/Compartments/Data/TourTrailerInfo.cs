/*
 * Describes one trailer assigned in the tour trailer setup, combined with that trailer's vehicle
 * details. ConfigureSqlColumnsAndJoins must shape the select before its rows reach FillData,
 * because FillData reads columns from both joined tables.
 */
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.Compartments.Data;
    
public class TourTrailerInfo : ISqlFillable
{

    public int DeviceId { get; set; }
    public int TrailerVehicleId { get; set; }
    public int SequenceNo { get; set; }
    public string LicensePlate { get; set; }
    public string VehicleNr { get; set; }
    public string VehicleDescription { get; set; }
    public bool IsInUse { get; set; }
    public void FillData(SQLReader reader)
    {
        DeviceId = reader.GetInt32(tTourTrailerSetup.deviceID);
        TrailerVehicleId = reader.GetInt32(tTourTrailerSetup.trailerKfzID);
        SequenceNo = reader.GetInt32(tTourTrailerSetup.sequenceNo);
        LicensePlate = reader.GetString(tKFZ.kennz);
        VehicleNr = reader.GetString(tKFZ.kfzNr);
        VehicleDescription = reader.GetString(tKFZ.bez);
        // Only a state byte of exactly 1 counts as in use. Any other value gives false.
        IsInUse = reader.GetByte(tKFZ.state) == 1;
    }


    public static void ConfigureSqlColumnsAndJoins(SQLSelect cmd)
    {
        // select all relevant columns:
        cmd.SelectJoints(
            tTourTrailerSetup.deviceID,
            tTourTrailerSetup.trailerKfzID,
            tTourTrailerSetup.sequenceNo,
            tKFZ.kennz,
            tKFZ.kfzNr,
            tKFZ.bez,
            tKFZ.state
            );

        // The inner join drops setup rows whose trailer id has no matching vehicle row.
        cmd.JOIN(DBTables.tTourTrailerSetup, Join.Inner, DBTables.tKFZ).EQUAL(tTourTrailerSetup.trailerKfzID, tKFZ.id);
    }
}
