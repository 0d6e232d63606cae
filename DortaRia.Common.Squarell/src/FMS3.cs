/*
 * Data record for a "$FMS3" line with tachograph state for two drivers, vehicle speed, odometer
 * and total fuel. It is a plain property bag with no parsing of its own. Values that are never
 * assigned stay at 0, false, null or the zero value of their enum.
 */
namespace DortaRia.Common.Squarell
{
    public class FMS3 : IFMS
    {
        public static string LineStart = "$FMS3";
        public bool TachoDriveRecognise { get; set; }

        /// <summary>
        /// The four enum-typed properties start at the numeric value 0 of their enum until
        /// something assigns them.
        /// </summary>
        public TachoWorkState TachoWorkStateDriver1 { get; set; }

        public TachoWorkState TachoWorkStateDriver2 { get; set; }

        public bool TachoOverspeed { get; set; }

        public bool TachoDriver1CardPresent { get; set; }

        public bool TachoDriver2CardPresent { get; set; }

        public TachoTimeState TachoTimeStateDriver1 { get; set; }

        public TachoTimeState TachoTimeStateDriver2 { get; set; }

        public DirectionEnum TachoDirection { get; set; }

        public PerformanceEnum TachoPerformance { get; set; }

        public bool TachoHandlingInfo { get; set; }

        public EventEnum TachoEvent { get; set; }

        public double TachoVehicleSpeed { get; set; }

        public string Driver1ID { get; set; }

        public string Driver2ID { get; set; }

        public double Odometer { get; set; }

        public double TotalFuel { get; set; }
    }
}
