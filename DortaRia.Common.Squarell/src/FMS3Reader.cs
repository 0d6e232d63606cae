/*
 * Turns a "$FMS3" line into an FMS3 record, reading each field from the string array that
 * SquarellHelper.GetData returns for the line. CanInterpretLine checks the line and hands back
 * that array, and InterpreteLine then runs every field setter in field order on one new FMS3. Each
 * Read...Only method parses the raw line itself through ReadSingleParameter and fills just one
 * property. The setters that parse catch every exception, so a missing or malformed field leaves
 * its property as the new FMS3 had it, and values[0] is never read by any setter.
 */
#nullable enable

using System;

namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// Parses "$FMS3" lines. The 13-field minimum covers only the tacho fields 1 to 13. Driver IDs,
    /// odometer and fuel in fields 14 to 17 are optional and need a count of 17.
    /// </summary>
    public class FMS3Reader : IFMSReader
    {
        /// <summary>
        /// Field 1 is a flag. Only an exact integer 1 gives true, so "0", "2" or "-1" all store
        /// false, while text int.Parse rejects, such as "yes" or "1.0", throws inside the try and
        /// leaves the property untouched.
        /// </summary>
        private void SetTachoDriveRecognise(string[] values, FMS3 fms3)
        {
            try
            {
                var tachoDriveRecogniseValue = int.Parse(values[1], SquarellHelper.SquarellCi.NumberFormat);
                bool tachoDriveRecognise = false;
                if (tachoDriveRecogniseValue == 1)
                {
                    tachoDriveRecognise = true;
                }
                fms3.TachoDriveRecognise = tachoDriveRecognise;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// The result is a new FMS3 with only TachoDriveRecognise set from the line. A count of 13
        /// is enough because field 1 lies inside the tacho block.
        /// </summary>
        public IFMS ReadTachoDriveRecogniseOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoDriveRecognise, 13);
        }
        private void SetTachoWorkStateDriver1(string[] values, FMS3 fms3)
        {
            try
            {
                // int.Parse uses the default integer style with the SquarellCi number format, so a
                // decimal such as "2.0" fails here and the work state is not set.
                var tachoWorkStateDriver1Int = int.Parse(values[2], SquarellHelper.SquarellCi.NumberFormat);

                // The cast does not check the range, so an integer outside TachoWorkState is
                // stored as an undefined enum value rather than rejected.
                fms3.TachoWorkStateDriver1 = (TachoWorkState)tachoWorkStateDriver1Int;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoWorkStateDriver1Only(string line)
        {
            return ReadSingleParameter(line, SetTachoWorkStateDriver1, 13);
        }
        private void SetTachoWorkStateDriver2(string[] values, FMS3 fms3)
        {
            try
            {
                var tachoWorkStateDriver2Int = int.Parse(values[3], SquarellHelper.SquarellCi.NumberFormat);

                // Field 3 gets the same unchecked cast as driver 1, so an unknown number is stored
                // as it is.
                fms3.TachoWorkStateDriver2 = (TachoWorkState)tachoWorkStateDriver2Int;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoWorkStateDriver2Only(string line)
        {
            return ReadSingleParameter(line, SetTachoWorkStateDriver2, 13);
        }
        private void SetTachoOverspeed(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 4 uses the same rule: only 1 counts as overspeed, and any other integer
                // means false.
                var tachoOverspeedValue = int.Parse(values[4], SquarellHelper.SquarellCi.NumberFormat);
                bool tachoOverspeed = false;
                if (tachoOverspeedValue == 1)
                {
                    tachoOverspeed = true;
                }
                fms3.TachoOverspeed = tachoOverspeed;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoOverspeedOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoOverspeed, 13);
        }
        private void SetTachoDriver1CardPresent(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 5 is a flag like field 1, and a parse failure skips the assignment instead
                // of storing false.
                var tachoDriver1CardPresentValue = int.Parse(values[5], SquarellHelper.SquarellCi.NumberFormat);
                bool tachoDriver1CardPresent = false;
                if (tachoDriver1CardPresentValue == 1)
                {
                    tachoDriver1CardPresent = true;
                }
                fms3.TachoDriver1CardPresent = tachoDriver1CardPresent;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoDriver1CardPresentOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoDriver1CardPresent, 13);
        }
        private void SetTachoDriver2CardPresent(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 6 mirrors field 5 for the second driver card.
                var tachoDriver2CardPresentValue = int.Parse(values[6], SquarellHelper.SquarellCi.NumberFormat);
                bool tachoDriver2CardPresent = false;
                if (tachoDriver2CardPresentValue == 1)
                {
                    tachoDriver2CardPresent = true;
                }
                fms3.TachoDriver2CardPresent = tachoDriver2CardPresent;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoDriver2CardPresentOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoDriver2CardPresent, 13);
        }
        private void SetTachoTimeStateDriver1(string[] values, FMS3 fms3)
        {
            try
            {
                var tachoTimeStateDriver1Int = int.Parse(values[7], SquarellHelper.SquarellCi.NumberFormat);
                // Same unchecked cast: any integer is kept even if TachoTimeState has no member
                // for it.
                fms3.TachoTimeStateDriver1 = (TachoTimeState)tachoTimeStateDriver1Int;

            }
            catch (Exception) { }
        }
        public IFMS ReadTachoTimeStateDriver1Only(string line)
        {
            return ReadSingleParameter(line, SetTachoTimeStateDriver1, 13);
        }
        private void SetTachoTimeStateDriver2(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 8 is cast without a range check, like field 7.
                var tachoTimeStateDriver2Int = int.Parse(values[8], SquarellHelper.SquarellCi.NumberFormat);
                fms3.TachoTimeStateDriver2 = (TachoTimeState)tachoTimeStateDriver2Int;

            }
            catch (Exception) { }
        }
        public IFMS ReadTachoTimeStateDriver2Only(string line)
        {
            return ReadSingleParameter(line, SetTachoTimeStateDriver2, 13);
        }
        private void SetTachoDirection(string[] values, FMS3 fms3)
        {
            try
            {
                var tachoDirectionInt = int.Parse(values[9], SquarellHelper.SquarellCi.NumberFormat);
                // Unchecked cast into DirectionEnum; unknown numbers pass through.
                fms3.TachoDirection = (DirectionEnum)tachoDirectionInt;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoDirectionOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoDirection, 13);
        }
        private void SetTachoPerformance(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 10 goes through an unchecked cast into PerformanceEnum, so numbers with no
                // member pass through.
                var tachoPerformanceInt = int.Parse(values[10], SquarellHelper.SquarellCi.NumberFormat);
                fms3.TachoPerformance = (PerformanceEnum)tachoPerformanceInt;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoPerformanceOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoPerformance, 13);
        }
        private void SetTachoHandlingInfo(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 11 is a 1-means-true flag like the other boolean fields.
                var tachoHandlingInfoValue = int.Parse(values[11], SquarellHelper.SquarellCi.NumberFormat);
                bool tachoHandlingInfo = false;
                if (tachoHandlingInfoValue == 1)
                {
                    tachoHandlingInfo = true;
                }
                fms3.TachoHandlingInfo = tachoHandlingInfo;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoHandlingInfoOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoHandlingInfo, 13);
        }
        private void SetTachoEvent(string[] values, FMS3 fms3)
        {
            try
            {
                var tachoEventInt = int.Parse(values[12], SquarellHelper.SquarellCi.NumberFormat);
                // Unchecked cast into EventEnum; unknown numbers pass through.
                fms3.TachoEvent = (EventEnum)tachoEventInt;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoEventOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoEvent, 13);
        }
        private void SetTachoVehicleSpeed(string[] values, FMS3 fms3)
        {
            try
            {
                // The speed is the only tacho field read as a double. Its decimal and group
                // separators follow SquarellHelper.SquarellCi rather than the machine's current
                // culture.
                var tachoVehSpeed = double.Parse(values[13], SquarellHelper.SquarellCi.NumberFormat);
                fms3.TachoVehicleSpeed = tachoVehSpeed;
            }
            catch (Exception) { }
        }
        public IFMS ReadTachoVehicleSpeedOnly(string line)
        {
            return ReadSingleParameter(line, SetTachoVehicleSpeed, 13);
        }
        /// <summary>
        /// Not wrapped in try/catch. It relies on the caller having checked for at least 18 values,
        /// indices 0 to 17.
        /// </summary>
        private void SetDriver1ID(string[] values, FMS3 fms3)
        {
            // The driver ID is copied as the raw field string, with no parsing or trimming.
            fms3.Driver1ID = values[14];
        }
        public IFMS ReadDriver1IDOnly(string line)
        {
            // A count of 17 makes GetData require fields up to 17, so the setters' indices 14 to
            // 17 stay in range.
            return ReadSingleParameter(line, SetDriver1ID, 17);
        }
        private void SetDriver2ID(string[] values, FMS3 fms3)
        {
            // Field 15 is copied as it stands, with the same reliance on an 18-value array as
            // Driver1ID.
            fms3.Driver2ID = values[15];
        }
        public IFMS ReadDriver2IDOnly(string line)
        {
            return ReadSingleParameter(line, SetDriver2ID, 17);
        }
        /// <summary>
        /// A parse failure here leaves the value at 0, like the tacho setters.
        /// </summary>
        private void SetOdometer(string[] values, FMS3 fms3)
        {
            try
            {
                // The odometer parses with the same culture-bound double rules as the vehicle
                // speed.
                var odometerKm = double.Parse(values[16], SquarellHelper.SquarellCi.NumberFormat);
                fms3.Odometer = odometerKm;
            }
            catch (Exception) { }
        }
        public IFMS ReadOdometerOnly(string line)
        {
            return ReadSingleParameter(line, SetOdometer, 17);
        }
        /// <summary>
        /// Like SetOdometer, a malformed value leaves 0.
        /// </summary>
        private void SetTotalFuel(string[] values, FMS3 fms3)
        {
            try
            {
                // Field 17 is the last index this reader touches, so an array of 18 values is the
                // least that reaches it.
                var total_fuel_litres = double.Parse(values[17], SquarellHelper.SquarellCi.NumberFormat);
                fms3.TotalFuel = total_fuel_litres;
            }
            catch (Exception) { }
        }
        public IFMS ReadTotalFuelOnly(string line)
        {
            return ReadSingleParameter(line, SetTotalFuel, 17);
        }
        /// <summary>
        /// The values are expected to come from CanInterpretLine. Because every tacho setter
        /// catches its own exceptions, one bad field does not stop the fields after it. An array of
        /// 14 to 17 values sets all tacho fields but none of the trailing four; with 16 values, for
        /// example, a Driver1ID at index 14 is ignored.
        /// </summary>
        public IFMS InterpreteLine(string[] values)
        {
            // A new record for each call means nothing from an earlier line carries over into this
            // one.
            var fms3 = new FMS3();
            SetTachoDriveRecognise(values, fms3);
            SetTachoWorkStateDriver1(values, fms3);
            SetTachoWorkStateDriver2(values, fms3);
            SetTachoOverspeed(values, fms3);
            SetTachoDriver1CardPresent(values, fms3);
            SetTachoDriver2CardPresent(values, fms3);
            SetTachoTimeStateDriver1(values, fms3);
            SetTachoTimeStateDriver2(values, fms3);
            SetTachoDirection(values, fms3);
            SetTachoPerformance(values, fms3);
            SetTachoHandlingInfo(values, fms3);
            SetTachoEvent(values, fms3);
            // Index 13 is the highest tacho index. If the array is shorter, values[13] throws and
            // the catch leaves the speed unset.
            SetTachoVehicleSpeed(values, fms3);
            // A 13-field line ends at index 13, so the trailing fields are read only when index 17
            // exists. That is a length of at least 18, which keeps the unguarded setters from
            // indexing past the end.
            if (values.Length >= 18)
            {
                SetDriver1ID(values, fms3);
                SetDriver2ID(values, fms3);
                SetOdometer(values, fms3);
                SetTotalFuel(values, fms3);
            }
            return fms3;
        }
        /// <summary>
        /// Accepts short lines with only the 13 tacho fields; InterpreteLine handles the optional
        /// tail.
        /// </summary>
        public bool CanInterpretLine(string line, out string[]? values)
        {
            // A minimum of 13 is used here, so this check passes lines that have only the tacho
            // block. When GetData rejects the line, the out array is null and false is returned.
            values = SquarellHelper.GetData(line, FMS3.LineStart, 13);
            if (values == null)
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Each caller passes its own minimum field count, 13 or 17. A rejected line returns an
        /// all-default FMS3.
        /// </summary>
        private static IFMS ReadSingleParameter(string line, Action<string[], FMS3> setParameter, int minValueCount)
        {
            // The record is built before the line is checked, so a rejected line still returns a
            // non-null FMS3.
            var fms3 = new FMS3();
            // The minimum count is passed on to GetData, and a null result means the line was
            // rejected.
            var values = SquarellHelper.GetData(line, FMS3.LineStart, minValueCount);
            if (values != null)
            {
                // The setter runs only on an array that GetData accepted with the caller's minimum
                // count. This is what keeps the unguarded driver ID setters in range when the
                // count is 17.
                setParameter.Invoke(values, fms3);
            }
            return fms3;
        }
    }
}
