/*
 * Builds compartment dip readings in two ways: from database rows through FillData, and from
 * measuring-system RegisterCompartment replies through extension methods. Both paths fill the same
 * vehicle, compartment, date and dip fields. The conversion path never sets
 * CompartmentDipReadingId, so it stays 0. A null input gives a null result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem;

namespace DortaRia.Core.Compartments.Data
{
    public class CompartmentDipReading : ISqlFillable
    {
        public int CompartmentDipReadingId { get; set; }
        public int VehicleId { get; set; }
        public int CompartmentId { get; set; }
        public DateTime? RegisterReplyDate { get; set; }
        public decimal DipValue { get; set; }

        public void FillData(SQLReader reader)
        {
            CompartmentDipReadingId = reader.GetInt32(tCompartmentDipReadingDetail.compartmentDipReadingID);
            VehicleId = reader.GetInt32(tCompartmentDipReadingDetail.kfzID);
            CompartmentId = reader.GetInt32(tCompartmentDipReadingDetail.compartmentID);

            // A value equal to DateTime.MinValue counts as no date, so RegisterReplyDate stays
            // null instead of holding year 1.
            var registerReplyDate = reader.GetDateTime(tCompartmentDipReadingDetail.registerReplyDate);
            if (registerReplyDate != DateTime.MinValue)
            {
                RegisterReplyDate = registerReplyDate;
            }

            DipValue = reader.GetDecimal(tCompartmentDipReadingDetail.dipValue);
        }
    }

    public static class CompartmentDipReadingConversion
    {
        public static CompartmentDipReading ToCompartmentDipReading(this RegisterCompartment registerCompartment)
        {
            if (registerCompartment == null)
            {
                return null;
            }

            // The register's Stock becomes DipValue. The id is left at its default of 0.
            return new CompartmentDipReading()
            {
                VehicleId = registerCompartment.VehicleID,
                CompartmentId = registerCompartment.CompartmentID,
                RegisterReplyDate = registerCompartment.RegisterReplyDate,
                DipValue = registerCompartment.Stock,
            };
        }
        public static IEnumerable<CompartmentDipReading> ToCompartmentDipReadingList(this IEnumerable<RegisterCompartment> registerCompartments)
        {
            if (registerCompartments == null)
            {
                return null;
            }

            // Select is lazy, so each conversion runs only when the result is enumerated. A null
            // element in the source becomes a null reading.
            return registerCompartments.Select(ToCompartmentDipReading);
        }

    }
}
