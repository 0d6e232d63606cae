/*
 * Small helpers shared by the optimization clients for stop coordinates, durations, time frames
 * and route shapes. DateTime.MinValue marks an unset time, both in HasTimes and in SetPlannedTime.
 */
using System;
using System.Collections.Generic;
using DortaRia.Common.TripOptimize.Contract;

using Point = DortaRia.Common.IxvaVan.Models.Point;

namespace DortaRia.Common.TripOptimize.DortaRiaOptimization
{
    public static class OptimizeExtensions
    {
        public static bool HasCoordinates(this Stop stop)
        {
            // A zero latitude or longitude counts as missing, so (0, 12.5) is treated as having no
            // coordinates.
            return stop.Coordinates != null && stop.Coordinates.Latitude != 0 && stop.Coordinates.Longitude != 0;
        }

        public static TimeSpan GetDuration(this Stop stop)
        {
            // Duration is read as whole seconds, so 600 gives ten minutes.
            return TimeSpan.FromSeconds(stop.Duration);
        }

        public static bool HasTimes(this TimeFrame timeFrame)
        {
            return timeFrame != null && timeFrame.Start != DateTime.MinValue && timeFrame.End != DateTime.MinValue;
        }

        public static void SetPlannedTime(this Stop stop, DateTime? start, DateTime? end)
        {
            // A null bound is stored as DateTime.MinValue, which HasTimes treats as unset.
            stop.PlannedTime = new TimeFrame
            {
                Start = start ?? DateTime.MinValue,
                End = end ?? DateTime.MinValue
            };
        }

        public static Point GetRequestPoint(this Stop stop)
        {
            // The cast to float keeps only about seven significant digits.
            return new Point { latitude = (float)stop.Coordinates.Latitude, longitude = (float)stop.Coordinates.Longitude };
        }

        public static IEnumerable<Coordinates> ParseShape(this string[] shape)
        {
            foreach (string stop in shape)
            {
                var splittedStop = stop.Split(',');

                // Entries that are not "lat,lon" with two numbers are skipped silently. "51.2,4.4"
                // yields latitude 51.2 and longitude 4.4. Results are produced lazily as the
                // sequence is enumerated.
                if (splittedStop.Length == 2 && double.TryParse(splittedStop[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double shapeLat) && double.TryParse(splittedStop[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double shapeLong))
                {
                    yield return new Coordinates { Latitude = shapeLat, Longitude = shapeLong };
                }
            }
        }

    }
}
