/*
 * Describes one trailer assigned to a device in the device trailer setup, combined with that
 * trailer's vehicle details. ConfigureSqlColumnsAndJoins selects the columns and the join, and
 * FillData then reads each resulting row.
 */
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Common.DB;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.DB.FVDB;

namespace DortaRia.Core.Compartments.Data
{
    public class TrailerInfo : ISqlFillable
    {

        public int DeviceId { get; set; }
        public int TrailerVehicleId { get; set; }
        public int SequenceNo { get; set; }
        public string LicensePlate { get; set; }
        public string VehicleNr { get; set; }
        public string VehicleDescription { get; set; }
        public decimal? Hubometer { get; set; }
        public bool IsInUse { get; set; }
        
        public void FillData(SQLReader reader)
        {
            DeviceId = reader.GetInt32(tDeviceTrailerSetup.deviceID);
            TrailerVehicleId = reader.GetInt32(tDeviceTrailerSetup.trailerKfzID);
            SequenceNo = reader.GetInt32(tDeviceTrailerSetup.sequenceNo);
            LicensePlate = reader.GetString(tKFZ.kennz);
            VehicleNr = reader.GetString(tKFZ.kfzNr);
            VehicleDescription = reader.GetString(tKFZ.bez);
            // Only a state byte of exactly 1 counts as in use. Any other value gives false.
            IsInUse = reader.GetByte(tKFZ.state) == 1;
        }

        /// <summary>
        /// The selected columns must match the ones FillData reads. A field added there needs its
        /// column added here too.
        /// </summary>
        public static void ConfigureSqlColumnsAndJoins(SQLSelect cmd)
        {
            // select all relevant columns:
            cmd.SelectJoints(
                tDeviceTrailerSetup.deviceID,
                tDeviceTrailerSetup.trailerKfzID,
                tDeviceTrailerSetup.sequenceNo,
                tKFZ.kennz,
                tKFZ.kfzNr,
                tKFZ.bez,
                tKFZ.state
                );
            
            // The inner join drops setup rows whose trailer id has no matching vehicle row.
            cmd.JOIN(DBTables.tDeviceTrailerSetup, Join.Inner, DBTables.tKFZ).EQUAL(tDeviceTrailerSetup.trailerKfzID, tKFZ.id);
        }
    }
}
