/*
 * Turns a "$FMS1" line into an FMS1 record, either all twenty fields at once or one field on its
 * own. For the full read, a caller first calls CanInterpretLine, which asks SquarellHelper.GetData
 * for the line's values (null when the line is not accepted), and then passes that array to
 * InterpreteLine. InterpreteLine runs one private setter per field against a fresh FMS1. The
 * ReadXOnly methods take the raw line instead and go through ReadSingleParameter, which fetches
 * the values again and runs just one setter. Each setter reads a fixed array index, parses it with
 * the SquarellCi number format, and leaves its property at the default when anything throws.
 */
#nullable enable

using System;

namespace DortaRia.Common.Squarell
{
    public class FMS1Reader : IFMSReader
    {
        /// <summary>
        /// Setters share one pattern: a fixed index (1 through 20, none reads index 0), a parse
        /// with SquarellCi's NumberFormat, and an empty catch. A missing element, a null entry, a
        /// null array or unparsable text therefore all leave the property at 0 or false instead of
        /// failing the whole line.
        /// </summary>
        private void SetOdometer(string[] values, FMS1 fms1)
        {
            try
            {
                var odometerInKm = double.Parse(values[1], SquarellHelper.SquarellCi.NumberFormat);
                fms1.OdoMeterKm = odometerInKm;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns a new FMS1 with only OdoMeterKm possibly set. A non-matching line yields the
        /// same all-default object as a matching line whose odometer field is 0, so callers cannot
        /// tell the two apart from the result.
        /// </summary>
        public IFMS ReadOdometerOnly(string line)
        {
            return ReadSingleParameter(line, SetOdometer);
        }
        private void SetTotalFuel(string[] values, FMS1 fms1)
        {
            try
            {
                var totalFuelInLitres = double.Parse(values[2], SquarellHelper.SquarellCi.NumberFormat);
                fms1.TotalFuel = totalFuelInLitres;
            }
            catch (Exception) { }
        }
        public IFMS ReadTotalFuelOnly(string line)
        {
            return ReadSingleParameter(line, SetTotalFuel);
        }
        private void SetEngineHours(string[] values, FMS1 fms1)
        {
            try
            {
                var engineTimeHours = double.Parse(values[3], SquarellHelper.SquarellCi.NumberFormat);
                fms1.EngineHours = engineTimeHours;
            }
            catch (Exception) { }
        }
        public IFMS ReadEngineHoursOnly(string line)
        {
            return ReadSingleParameter(line, SetEngineHours);
        }
        private void SetActualSpeed(string[] values, FMS1 fms1)
        {
            try
            {
                var actualSpeedKmph = double.Parse(values[4], SquarellHelper.SquarellCi.NumberFormat);
                fms1.ActualSpeed = actualSpeedKmph;
            }
            catch (Exception) { }
        }
        public IFMS ReadActualSpeedOnly(string line)
        {
            return ReadSingleParameter(line, SetActualSpeed);
        }
        private void SetActualEngineSpeed(string[] values, FMS1 fms1)
        {
            try
            {
                var actualEngineSpeedRpm = double.Parse(values[5], SquarellHelper.SquarellCi.NumberFormat);
                fms1.ActualEngineSpeed = actualEngineSpeedRpm;
            }
            catch (Exception) { }
        }
        public IFMS ReadActualEngineSpeedOnly(string line)
        {
            return ReadSingleParameter(line, SetActualEngineSpeed);
        }
        private void SetActualEngineTorque(string[] values, FMS1 fms1)
        {
            try
            {
                var actualEngineTorquePer = double.Parse(values[6], SquarellHelper.SquarellCi.NumberFormat);
                fms1.ActualEngineTorque = actualEngineTorquePer;
            }
            catch (Exception) { }
        }
        public IFMS ReadActualEngineTorqueOnly(string line)
        {
            return ReadSingleParameter(line, SetActualEngineTorque);
        }
        /// <summary>
        /// The switch fields are parsed as integers, and only exactly 1 maps to true. For example,
        /// "1" gives true, while "0" and "2" give false. "1.0" fails int.Parse with the default
        /// integer style, so it throws, is caught, and leaves false.
        /// </summary>
        private void SetKickdownSwitch(string[] values, FMS1 fms1)
        {
            try
            {
                var kickDownSwitchValue = int.Parse(values[7], SquarellHelper.SquarellCi.NumberFormat);
                bool kickDownSwitchBool = false;
                if (kickDownSwitchValue == 1)
                {
                    kickDownSwitchBool = true;
                }
                fms1.KickdownSwitch = kickDownSwitchBool;
            }
            catch (Exception) { }
        }
        public IFMS ReadKickdownSwitchOnly(string line)
        {
            return ReadSingleParameter(line, SetKickdownSwitch);
        }
        private void SetAcceleratorPedalPosition(string[] values, FMS1 fms1)
        {
            try
            {
                var acceleratorPositionPer = double.Parse(values[8], SquarellHelper.SquarellCi.NumberFormat);
                fms1.AcceleratorPedalPosition = acceleratorPositionPer;
            }
            catch (Exception) { }
        }
        public IFMS ReadAcceleratorPedalPositionOnly(string line)
        {
            return ReadSingleParameter(line, SetAcceleratorPedalPosition);
        }
        private void SetBrakeSwitch(string[] values, FMS1 fms1)
        {
            try
            {
                var brakeSwitchValue = int.Parse(values[9], SquarellHelper.SquarellCi.NumberFormat);
                bool brakeSwitchBool = false;
                if (brakeSwitchValue == 1)
                {
                    brakeSwitchBool = true;
                }
                fms1.BrakeSwitch = brakeSwitchBool;
            }
            catch (Exception) { }
        }
        public IFMS ReadBrakeSwitchOnly(string line)
        {
            return ReadSingleParameter(line, SetBrakeSwitch);
        }
        private void SetClutchSwitch(string[] values, FMS1 fms1)
        {
            try
            {
                var clutchSwithValue = int.Parse(values[10], SquarellHelper.SquarellCi.NumberFormat);
                bool clutchSwitchBool = false;
                if (clutchSwithValue == 1)
                {
                    clutchSwitchBool = true;
                }
                fms1.ClutchSwitch = clutchSwitchBool;
            }
            catch (Exception) { }
        }
        public IFMS ReadClutchSwitchOnly(string line)
        {
            return ReadSingleParameter(line, SetClutchSwitch);
        }
        private void SetCruiseActive(string[] values, FMS1 fms1)
        {
            try
            {
                var cruiseActiveValue = int.Parse(values[11], SquarellHelper.SquarellCi.NumberFormat);
                bool cruiseActiveBool = false;
                if (cruiseActiveValue == 1)
                {
                    cruiseActiveBool = true;
                }
                fms1.CruiseActive = cruiseActiveBool;
            }
            catch (Exception) { }
        }
        public IFMS ReadCruiseActiveOnly(string line)
        {
            return ReadSingleParameter(line, SetCruiseActive);
        }
        /// <summary>
        /// Unlike the other switches, PTO is parsed as a double and treated as active for any value
        /// above zero. For example, "0.5" gives true, while "0" and "-1" give false.
        /// </summary>
        private void SetPTOActive(string[] values, FMS1 fms1)
        {
            try
            {
                var ptoActiveValue = double.Parse(values[12], SquarellHelper.SquarellCi.NumberFormat);
                bool ptoActiveBool = false;
                if (ptoActiveValue > 0)
                {
                    ptoActiveBool = true;
                }
                fms1.PTOActive = ptoActiveBool;
            }
            catch (Exception) { }
        }
        public IFMS ReadPTOActiveOnly(string line)
        {
            return ReadSingleParameter(line, SetPTOActive);
        }
        private void SetFuelLevel(string[] values, FMS1 fms1)
        {
            try
            {
                double fuelLevelPer = double.Parse(values[13], SquarellHelper.SquarellCi.NumberFormat);
                fms1.FuelLevel = fuelLevelPer;
            }
            catch (Exception) { }
        }
        public IFMS ReadFuelLevelOnly(string line)
        {
            return ReadSingleParameter(line, SetFuelLevel);
        }
        private void SetEngineTemperature(string[] values, FMS1 fms1)
        {
            try
            {
                var engineTempDeg = double.Parse(values[14], SquarellHelper.SquarellCi.NumberFormat);
                fms1.EngineTemperature = engineTempDeg;
            }
            catch (Exception) { }
        }
        public IFMS ReadEngineTemperatureOnly(string line)
        {
            return ReadSingleParameter(line, SetEngineTemperature);
        }
        private void SetTurboPressure(string[] values, FMS1 fms1)
        {
            try
            {
                var turboPressure = double.Parse(values[15], SquarellHelper.SquarellCi.NumberFormat);
                fms1.TurboPressure = turboPressure;
            }
            catch (Exception) { }
        }
        public IFMS ReadTurboPressureOnly(string line)
        {
            return ReadSingleParameter(line, SetTurboPressure);
        }
        private void SetAxleWeight0(string[] values, FMS1 fms1)
        {
            try
            {
                var axleWeight0Kg = double.Parse(values[16], SquarellHelper.SquarellCi.NumberFormat);
                fms1.AxleWeight0 = axleWeight0Kg;
            }
            catch (Exception) { }
        }
        public IFMS ReadAxleWeight0Only(string line)
        {
            return ReadSingleParameter(line, SetAxleWeight0);
        }
        private void SetAxleWeight1(string[] values, FMS1 fms1)
        {
            try
            {
                var axleWeight1Kg = double.Parse(values[17], SquarellHelper.SquarellCi.NumberFormat);
                fms1.AxleWeight1 = axleWeight1Kg;
            }
            catch (Exception) { }
        }
        public IFMS ReadAxleWeight1Only(string line)
        {
            return ReadSingleParameter(line, SetAxleWeight1);
        }
        private void SetAxleWeight2(string[] values, FMS1 fms1)
        {
            try
            {
                var axleWeight2Kg = double.Parse(values[18], SquarellHelper.SquarellCi.NumberFormat);
                fms1.AxleWeight2 = axleWeight2Kg;
            }
            catch (Exception) { }
        }
        public IFMS ReadAxleWeight2Only(string line)
        {
            return ReadSingleParameter(line, SetAxleWeight2);
        }
        private void SetAxleWeight3(string[] values, FMS1 fms1)
        {
            try
            {
                var axleWeight3Kg = double.Parse(values[19], SquarellHelper.SquarellCi.NumberFormat);
                fms1.AxleWeight3 = axleWeight3Kg;
            }
            catch (Exception) { }
        }
        public IFMS ReadAxleWeight3Only(string line)
        {
            return ReadSingleParameter(line, SetAxleWeight3);
        }
        /// <summary>
        /// Index 20 is the highest one read, which matches the 20 passed to GetData in
        /// CanInterpretLine and ReadSingleParameter.
        /// </summary>
        private void SetServiceDistance(string[] values, FMS1 fms1)
        {
            try
            {
                var serviceDistanceKm = double.Parse(values[20], SquarellHelper.SquarellCi.NumberFormat);
                fms1.ServiceDistance = serviceDistanceKm;
            }
            catch (Exception) { }
        }
        public IFMS ReadServiceDistanceOnly(string line)
        {
            return ReadSingleParameter(line, SetServiceDistance);
        }
        /// <summary>
        /// Expects the array produced by CanInterpretLine. Every setter is called once, in field
        /// order, on one new FMS1. Each setter swallows its own failure, so one bad field does not
        /// stop the rest from being filled.
        /// </summary>
        public IFMS InterpreteLine(string[] values)
        {
            FMS1 fms1 = new FMS1();
            SetOdometer(values, fms1);
            SetTotalFuel(values, fms1);
            SetEngineHours(values, fms1);
            SetActualSpeed(values, fms1);
            SetActualEngineSpeed(values, fms1);
            SetActualEngineTorque(values, fms1);
            SetKickdownSwitch(values, fms1);
            SetAcceleratorPedalPosition(values, fms1);
            SetBrakeSwitch(values, fms1);
            SetClutchSwitch(values, fms1);
            SetCruiseActive(values, fms1);
            SetPTOActive(values, fms1);
            SetFuelLevel(values, fms1);
            SetEngineTemperature(values, fms1);
            SetTurboPressure(values, fms1);
            SetAxleWeight0(values, fms1);
            SetAxleWeight1(values, fms1);
            SetAxleWeight2(values, fms1);
            SetAxleWeight3(values, fms1);
            SetServiceDistance(values, fms1);
            return fms1;
        }
        /// <summary>
        /// The out array is exactly what InterpreteLine needs. The return value only reports
        /// whether GetData returned a non-null array; the fields themselves are checked later by
        /// the setters.
        /// </summary>
        public bool CanInterpretLine(string line, out string[]? values)
        {
            values = SquarellHelper.GetData(line, FMS1.LineStart, 20);
            if (values == null)
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Shared by every ReadXOnly method. It builds a fresh FMS1, fetches the values with the
        /// same prefix and count as CanInterpretLine, and invokes the given setter only when a
        /// non-null array came back. Otherwise it returns the untouched record.
        /// </summary>
        private static IFMS ReadSingleParameter(string line, Action<string[], FMS1> setParameter)
        {
            var fms1 = new FMS1();
            var values = SquarellHelper.GetData(line, FMS1.LineStart, 20);
            if (values != null)
            {
                setParameter.Invoke(values, fms1);
            }
            return fms1;
        }
    }
}
