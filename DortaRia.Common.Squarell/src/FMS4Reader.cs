/*
 * Turns one comma-separated line that begins with FMS4.LineStart into an FMS4 whose fourteen
 * numeric properties come from fields 1 to 14, with field 0 holding the prefix. Each property has
 * a private setter that reads one fixed index and swallows any parse or index failure, leaving
 * that property unchanged. InterpreteLine runs all fourteen setters on an array that
 * CanInterpretLine has already split and checked. Each Read...Only method instead splits the line
 * itself through ReadSingleParameter and fills just one property. Both paths use SquarellHelper's
 * en-US number format and its length check.
 */
namespace DortaRia.Common.Squarell
{
    public class FMS4Reader : IFMSReader
    {
        #region DurationDriving
        /// <summary>
        /// Pattern shared by every integer setter: TryParse with NumberStyles.Any and the en-US
        /// format assigns only on success, so text like "abc" leaves DurationDriving as it was. The
        /// catch covers an array shorter than the index, which can reach here when a caller passes
        /// InterpreteLine an array that did not come from CanInterpretLine.
        /// </summary>
        private void SetDurationDriving(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[1], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationDriving = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns a fresh FMS4 with only DurationDriving filled; a line that fails the prefix or
        /// length check yields an FMS4 with nothing set rather than null.
        /// </summary>
        public IFMS ReadDurationDrivingOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationDriving);
        }
        #endregion

        #region DurationCruiseActive
        private void SetDurationCruiseActive(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[2], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationCruiseActive = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationCruiseActiveOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationCruiseActive);
        }
        #endregion

        #region IdlingTime
        private void SetIdlingTime(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[3], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.IdlingTime = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadIdlingTimeOnly(string line)
        {
            return ReadSingleParameter(line, SetIdlingTime);
        }
        #endregion

        #region FuelUsedDuringIdle
        /// <summary>
        /// Unlike the integer setters this uses double.Parse, so a malformed field throws
        /// FormatException, which the catch turns into leaving FuelUsedDuringIdle unchanged; with
        /// the en-US format "1.5" parses to 1.5.
        /// </summary>
        private void SetFuelUsedDuringIdle(string[] values, FMS4 fms4)
        {
            try
            {
                var value = double.Parse(values[4], SquarellHelper.SquarellCi.NumberFormat);
                fms4.FuelUsedDuringIdle = value;
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadFuelUsedDuringIdleOnly(string line)
        {
            return ReadSingleParameter(line, SetFuelUsedDuringIdle);
        }
        #endregion

        #region DurationofPTO
        private void SetDurationofPTO(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[5], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationofPTO = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationofPTOOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationofPTO);
        }
        #endregion

        #region FuelUsedDuringPTO
        /// <summary>
        /// Same double.Parse pattern as the idle fuel value, reading field 6.
        /// </summary>
        private void SetFuelUsedDuringPTO(string[] values, FMS4 fms4)
        {
            try
            {
                var value = double.Parse(values[6], SquarellHelper.SquarellCi.NumberFormat);
                fms4.FuelUsedDuringPTO = value;
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadFuelUsedDuringPTOOnly(string line)
        {
            return ReadSingleParameter(line, SetFuelUsedDuringPTO);
        }
        #endregion

        #region NumberofBrakeApplications
        /// <summary>
        /// Reads field 7; the next setter reads field 8 into the separate NumberofBrakeApps
        /// property, so each of the two keeps its own index.
        /// </summary>
        private void SetNumberofBrakeApplications(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[7], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat,
                    out int value))
                {
                    fms4.NumberofBrakeApplications = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadNumberofBrakeApplicationsOnly(string line)
        {
            return ReadSingleParameter(line, SetNumberofBrakeApplications);
        }
        #endregion

        #region NumberofBrakeApps
        private void SetNumberofBrakeApps(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[8], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat,
                    out int value))
                {
                    fms4.NumberofBrakeApps = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadNumberofBrakeAppsOnly(string line)
        {
            return ReadSingleParameter(line, SetNumberofBrakeApps);
        }
        #endregion

        #region NumberofClutchPresses
        private void SetNumberofClutchPresses(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[9], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.NumberofClutchPresses = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadNumberofClutchPressesOnly(string line)
        {
            return ReadSingleParameter(line, SetNumberofClutchPresses);
        }
        #endregion

        #region IdleDuration
        private void SetIdleDuration(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[10], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.IdleDuration = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadIdleDurationOnly(string line)
        {
            return ReadSingleParameter(line, SetIdleDuration);
        }
        #endregion

        #region DurationEngineTorque
        private void SetDurationEngineTorque(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[11], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationEngineTorque = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationEngineTorqueOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationEngineTorque);
        }
        #endregion

        #region DurationSpeed
        /// <summary>
        /// DurationSpeed is the only Duration-named property read as a double, using double.Parse
        /// on field 12.
        /// </summary>
        private void SetDurationSpeed(string[] values, FMS4 fms4)
        {
            try
            {
                var value = double.Parse(values[12], SquarellHelper.SquarellCi.NumberFormat);
                fms4.DurationSpeed = value;
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationSpeedOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationSpeed);
        }
        #endregion

        #region DurationRPM
        private void SetDurationRPM(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[13], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationRPM = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationRPMOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationRPM);
        }
        #endregion

        #region DurationofAcceleration
        /// <summary>
        /// Field 14 is the highest index read, which is why both GetData calls ask for at least 14
        /// values, i.e. 15 split parts including the prefix field.
        /// </summary>
        private void SetDurationofAcceleration(string[] values, FMS4 fms4)
        {
            try
            {
                if (int.TryParse(values[14], System.Globalization.NumberStyles.Any, SquarellHelper.SquarellCi.NumberFormat, out int value))
                {
                    fms4.DurationofAcceleration = value;
                }
            }
            catch (System.Exception)
            {
            }
        }

        public IFMS ReadDurationofAccelerationOnly(string line)
        {
            return ReadSingleParameter(line, SetDurationofAcceleration);
        }
        #endregion

        /// <summary>
        /// Expects the array produced by CanInterpretLine. The setters run independently, so one
        /// bad field does not stop the others: a line whose field 4 is "x" still yields every other
        /// value, with FuelUsedDuringIdle left unchanged.
        /// </summary>
        public IFMS InterpreteLine(string[] values)
        {
            // Adding a field means a new setter called here, a Read...Only wrapper, and a larger
            // count passed to GetData if its index goes past 14.
            var fms4 = new FMS4();
            SetDurationDriving(values, fms4);
            SetDurationCruiseActive(values, fms4);
            SetIdlingTime(values, fms4);
            SetFuelUsedDuringIdle(values, fms4);
            SetDurationofPTO(values, fms4);
            SetFuelUsedDuringPTO(values, fms4);
            SetNumberofBrakeApplications(values, fms4);
            SetNumberofBrakeApps(values, fms4);
            SetNumberofClutchPresses(values, fms4);
            SetIdleDuration(values, fms4);
            SetDurationEngineTorque(values, fms4);
            SetDurationSpeed(values, fms4);
            SetDurationRPM(values, fms4);
            SetDurationofAcceleration(values, fms4);

            return fms4;
        }

        public bool CanInterpretLine(string line, out string[] values)
        {
            // Example: a prefix field followed by fourteen comma-separated numbers splits into 15
            // parts and passes, while thirteen numbers give 14 parts and fail the minValueCount+1
            // check. Values is null whenever false is returned.
            values = SquarellHelper.GetData(line, FMS4.LineStart, 14);
            if (values == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shared body of the Read...Only methods. It always returns a new FMS4 and invokes the
        /// given setter only when the line passes the same prefix and 14-value check as
        /// CanInterpretLine.
        /// </summary>
        private static IFMS ReadSingleParameter(string line, System.Action<string[], FMS4> setParameter)
        {
            var fms4 = new FMS4();
            var values = SquarellHelper.GetData(line, FMS4.LineStart, 14);
            if (values != null)
            {
                setParameter.Invoke(values, fms4);
            }
            return fms4;
        }
    }
}
