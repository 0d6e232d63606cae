/*
 * Data record for a "$FMS2" line holding vehicle identity, a timestamp and two local offsets,
 * filled by FMS2Reader.
 */
using System;

namespace DortaRia.Common.Squarell
{
    public class FMS2 : IFMS
    {
        public static string LineStart = "$FMS2";
        public string VehicleID { get; set; }

        public string VehicleRegistrationNr { get; set; }

        public DateTime Date { get; set; }

        public double LocalMinuteOffset { get; set; }

        public double LocalHourOffset { get; set; }
    }
}
