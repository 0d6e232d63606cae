/*
 * Data record for one "$FMS1" line, filled by FMS1Reader either field by field or all at once. A
 * field that the reader could not parse keeps its default of 0 or false, so a zero here can also
 * mean "not present".
 */
namespace DortaRia.Common.Squarell
{
    public class FMS1 : IFMS
    {
        /// <summary>
        /// Both FMS1Reader paths pass this field to SquarellHelper.GetData, and it is static and
        /// writable, so assigning it changes which lines every reader accepts.
        /// </summary>
        public static string LineStart = "$FMS1";
        public double OdoMeterKm { get; set; }

        public double TotalFuel { get; set; }

        public double EngineHours { get; set; }

        public double ActualSpeed { get; set; }

        public double ActualEngineSpeed { get; set; }

        public double ActualEngineTorque { get; set; }

        public bool KickdownSwitch { get; set; }

        public double AcceleratorPedalPosition { get; set; }

        public bool BrakeSwitch { get; set; }

        public bool ClutchSwitch { get; set; }

        public bool CruiseActive { get; set; }

        public bool PTOActive { get; set; }

        public double FuelLevel { get; set; }

        public double EngineTemperature { get; set; }

        public double TurboPressure { get; set; }

        public double AxleWeight0 { get; set; }

        public double AxleWeight1 { get; set; }

        public double AxleWeight2 { get; set; }

        public double AxleWeight3 { get; set; }

        public double ServiceDistance { get; set; }
    }
}
