/*
 * Turns a "$FMS2" line into an FMS2 record, using the same two paths as the FMS1 reader.
 * CanInterpretLine fetches the values with GetData for ten fields, and InterpreteLine then runs
 * all five setters on one new FMS2. Alternatively, a ReadXOnly method refetches the values and
 * runs a single setter through ReadSingleParameter. The date is assembled from six consecutive
 * fields, so the offsets sit at indexes 9 and 10.
 */
#nullable enable

using System;
using System.Globalization;

namespace DortaRia.Common.Squarell
{
    public class FMS2Reader : IFMSReader
    {
        
        /// <summary>
        /// The text is copied as is, with no parsing. This setter and SetVehicleRegistrationNr have
        /// no try block, so an index outside the array throws out of InterpreteLine or the
        /// ReadXOnly call instead of leaving a default.
        /// </summary>
        private void SetVehicleID(string[] values, FMS2 fms2)
        {
            fms2.VehicleID = values[1];
        }
        public IFMS ReadVehicleIDOnly(string line)
        {
            return ReadSingleParameter(line, SetVehicleID);
        }
        private void SetVehicleRegistrationNr(string[] values, FMS2 fms2)
        {
            fms2.VehicleRegistrationNr = values[2];
        }
        public IFMS ReadVehicleRegistrationNrOnly(string line)
        {
            return ReadSingleParameter(line, SetVehicleRegistrationNr);
        }
        /// <summary>
        /// All six parts must parse, and the &amp;&amp; chain stops at the first failure, which
        /// leaves Date at its default. Parts that parse but form an impossible moment, such as
        /// month 13, make the DateTime constructor throw; that exception is caught and Date is
        /// unchanged.
        /// </summary>
        private void SetDate(string[] values, FMS2 fms2)
        {
            try
            {
                var numberFormat = SquarellHelper.SquarellCi.NumberFormat;
                if (int.TryParse(values[3], NumberStyles.Any, numberFormat, out int year) &&
                    int.TryParse(values[4], NumberStyles.Any, numberFormat, out int month) &&
                    int.TryParse(values[5], NumberStyles.Any, numberFormat, out int date) &&
                    int.TryParse(values[6], NumberStyles.Any, numberFormat, out int hour) &&
                    int.TryParse(values[7], NumberStyles.Any, numberFormat, out int minute) &&
                    int.TryParse(values[8], NumberStyles.Any, numberFormat, out int second))
                {
                    fms2.Date = new DateTime(year, month, date, hour, minute, second);
                }
            }
            catch (Exception) { }
        }
        public IFMS ReadDateOnly(string line)
        {
            return ReadSingleParameter(line, SetDate);
        }
        private void SetLocalMinuteOffset(string[] values, FMS2 fms2)
        {
            try
            {
                var localMinuteOffset = double.Parse(values[9], SquarellHelper.SquarellCi.NumberFormat);
                fms2.LocalMinuteOffset = localMinuteOffset;
            }
            catch (Exception) { }
        }
        public IFMS ReadLocalMinuteOffsetOnly(string line)
        {
            return ReadSingleParameter(line, SetLocalMinuteOffset);
        }
        private void SetLocalHourOffset(string[] values, FMS2 fms2)
        {
            try
            {
                var localHourOffset = double.Parse(values[10], SquarellHelper.SquarellCi.NumberFormat);
                fms2.LocalHourOffset = localHourOffset;
            }
            catch (Exception) { }
        }
        public IFMS ReadLocalHourOffsetOnly(string line)
        {
            return ReadSingleParameter(line, SetLocalHourOffset);
        }
        /// <summary>
        /// The setters run in field order on one new FMS2, and the array is expected to come from
        /// CanInterpretLine.
        /// </summary>
        public IFMS InterpreteLine(string[] values)
        {
            var fmS2 = new FMS2();
            SetVehicleID(values, fmS2);
            SetVehicleRegistrationNr(values, fmS2);
            SetDate(values, fmS2);
            SetLocalMinuteOffset(values, fmS2);
            SetLocalHourOffset(values, fmS2);
            return fmS2;
        }
        public bool CanInterpretLine(string line, out string[]? values)
        {
            values = SquarellHelper.GetData(line, FMS2.LineStart, 10);
            if (values == null)
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Fetches the line's values with the same prefix and count as CanInterpretLine. When the
        /// line is not accepted, it returns an FMS2 with every property at its default.
        /// </summary>
        private static IFMS ReadSingleParameter(string line, Action<string[], FMS2> setParameter)
        {
            var fms2 = new FMS2();
            var values = SquarellHelper.GetData(line, FMS2.LineStart, 10);
            if (values != null)
            {
                setParameter.Invoke(values, fms2);
            }
            return fms2;
        }
    }
}
