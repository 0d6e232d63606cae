/*
 * Counter record for a "$FMS4" line made of auto-properties only, with no logic of its own.
 * Durations and counts are mostly int, but DurationSpeed is double.
 */
namespace DortaRia.Common.Squarell
{
    /// <summary>
    /// Counter record for lines starting "$FMS4", filled by FMS4Reader.
    /// </summary>
    public class FMS4 : IFMS
    {
        public static string LineStart = "$FMS4";
        public int DurationDriving { get; set; }
        public int DurationCruiseActive { get; set; }
        public int IdlingTime { get; set; }

        public double FuelUsedDuringIdle { get; set; }

        public int DurationofPTO { get; set; }

        public double FuelUsedDuringPTO { get; set; }

        public int NumberofBrakeApplications { get; set; }
        /// <summary>
        /// NumberofBrakeApps is a separate property from NumberofBrakeApplications, and
        /// IdleDuration is separate from IdlingTime. Setting one does not change the other.
        /// </summary>
        public int NumberofBrakeApps { get; set; }
        public int NumberofClutchPresses { get; set; }

        public int IdleDuration { get; set; }
        public int DurationEngineTorque { get; set; }
        public double DurationSpeed { get; set; }

        public int DurationRPM { get; set; }

        public int DurationofAcceleration { get; set; }
    }
}
