/*
 * Route models and the option set sent with route calculations: Route gathers waypoints, mode,
 * shape, legs and summary, RouteResponse wraps route data, and RouteCalculationOptions carries
 * optimisation, traffic and vehicle-restriction settings.
 */
using Newtonsoft.Json;

namespace DortaRia.Common.IxvaVan.Models
{
    public class Route
    {
        public Waypoint[] waypoint { get; set; }
        public Mode mode { get; set; }
        public string[] shape { get; set; }
        public Leg[] leg { get; set; }
        public Summary summary { get; set; }
    }

    public class RouteCalculationOptions
    {
        /// <summary>
        /// Defaults to true, so optimisation stays on unless a caller sets this to false.
        /// </summary>
        public bool IsOptimized { get; set; } = true;
        public bool TrafficConsidered { get; set; }
        public string VehicleType { get; set; }
        public float? Length { get; set; }
        public float? Height { get; set; }
        public float? Width { get; set; }
        public int? TrailersCount { get; set; }
        public int? Limitedweight { get; set; }
        public int? Weightperaxle { get; set; }
        public object Shippedhazardousgoods { get; set; }

        [JsonIgnore]
        public bool HasHazmatOptions
        {
            get
            {
                // Not serialized; true once any dimension, trailer count, weight or
                // hazardous-goods value is non-null, so setting only Height to 4.0f gives true and
                // all null gives false; VehicleType and TrafficConsidered do not count.
                return Length != null ||
                    Height != null ||
                    Width != null ||
                    TrailersCount != null ||
                    Limitedweight != null ||
                    Weightperaxle != null ||
                    Shippedhazardousgoods != null;
            }
        }
    }

    public class RouteResponse
    {
        public RouteData response { get; set; }
    }
}
