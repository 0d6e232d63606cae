/*
 * Point holds coordinates. RequestPoint adds an optional bearing and local time. ResultPoint pairs
 * coordinates with read-only road details fixed at construction.
 */
using System;

namespace DortaRia.Common.IxvaVan.SpeedCheck.Models
{
    public class Point
    {
        public float Latitude { get; set; }
        public float Longitude { get; set; }
    }

    public class RequestPoint : Point
    {
        public float? Bearing { get; set; }
        public DateTime? LocalDateDime { get; set; }
    }

    public class ResultPoint : Point
    {
        public AdminLevels AdminLevels { get; }
        public string RoadName { get; }
        public bool IsTollRoad { get; }
        public int? SpeedLimit { get; }

        /// <summary>
        /// p must not be null. Only its latitude and longitude are copied, so any extra data from a
        /// subclass such as RequestPoint is dropped.
        /// </summary>
        public ResultPoint(Point p, int? speedLimit, string roadName, bool isTollRoad, AdminLevels adminLevels)
        {
            this.Latitude = p.Latitude;
            this.Longitude = p.Longitude;

            this.SpeedLimit = speedLimit;
            this.RoadName = roadName;
            this.IsTollRoad = isTollRoad;
            this.AdminLevels = adminLevels;
        }
    }
}
