/*
 * RoadLink models a road as a polyline with general speed limits, truck-specific limits, a road
 * name, a toll flag and administrative areas. GeoBearing and GetDistanceKm are derived from the
 * stored points. TruckSpeedLimit and AdminLevels are plain data holders that RoadLink carries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRia.Common.IxvaVan.SpeedCheck.Models
{
    public class RoadLink
    {
        public List<Point> Points { get; }
        public int? SpeedLimitFrom { get; }
        public int? SpeedLimitTo { get; }
        public List<TruckSpeedLimit> TruckSpeedLimits { get; }
        public AdminLevels AdminLevels { get; }
        public bool IsTollRoad { get; } 
        public string RoadName { get; } 
        /// <summary>
        /// Uses only the first and last points, so a curved link yields the straight-line bearing
        /// between its ends. An empty Points list throws.
        /// </summary>
        public double GeoBearing
        {
            get
            {
                return Bearing.CalculateBearing(Points.First().Latitude, Points.First().Longitude, Points.Last().Latitude, Points.Last().Longitude);
            }
        }

        public RoadLink(List<Point> points, int? speedLimitFrom, int? speedLimitTo, 
            IEnumerable<TruckSpeedLimit> truckSpeedLimits, string roadName, bool isTollRoad, AdminLevels adminLevels)
        {
            // The points list is stored as given, while the truck limits are copied into a new
            // list. A null truckSpeedLimits makes ToList throw.
            Points = points;
            SpeedLimitFrom = speedLimitFrom;
            SpeedLimitTo = speedLimitTo;
            TruckSpeedLimits = truckSpeedLimits.ToList();
            RoadName = roadName;
            IsTollRoad = isTollRoad;
            AdminLevels = adminLevels;
        }

        /// <summary>
        /// Returns the smallest distance from p to any segment between consecutive points. For
        /// points A, B and C, it compares the distances to AB and BC. With fewer than two points
        /// the loop never runs, and the result is double.MaxValue.
        /// </summary>
        public double GetDistanceKm(Point p)
        {
            double distanceKm = double.MaxValue;
            for (int i = 1; i < Points.Count; i++)
            {
                var p1 = Points[i-1];
                var p2 = Points[i];
                float pDistanceKm = Distance.FindDistanceToSegmentKm(p.Latitude, p.Longitude, p1.Latitude, p1.Longitude, p2.Latitude, p2.Longitude);
                if (distanceKm > pDistanceKm)
                {
                    distanceKm = pDistanceKm;
                }
            }
            return distanceKm;
        }
    }

    public class TruckSpeedLimit
    {
        public int SequenceNumber { get; set; }
        public string VehicleType { get; set; }
        public float? MinWeight { get; set; }
        public float? MaxWeight { get; set; }
        public int? SpeedLimitFrom { get; set; }
        public int? SpeedLimitTo { get; set; }
        public bool Trailer { get; set; }
        /// <summary>
        /// From and To bound a time-of-day window. When both are null, the entry has no time
        /// restriction.
        /// </summary>
        public TimeSpan? From { get; set; }
        public TimeSpan? To { get; set; }
    }

    public class AdminLevels
    {
        public string Country { get; set; }
        public string State { get; set; }
        public string County { get; set; }
        public string Municipal { get; set; }
        public string City { get; set; }
        public string CountryISO { get; set; }
        public string PostCode { get; set; }
    }
}
