/*
 * Routing options for the requested route, ranging from vehicle and hazmat type to truck
 * dimensions and hours-of-service rules. Nullable fields left unset are omitted from the request
 * JSON.
 */
using System.Collections.Generic;

namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkRouteOptions
    {
        /// <summary>
        /// The enum options here serialize as numbers, so VehicleType.Truck becomes 0 and Auto
        /// becomes 2. Reordering the members of these enums changes what is sent.
        /// </summary>
        public VehicleType? VehicleType { get; set; }

        public RoutingType? RoutingType { get; set; }

        public DistanceUnits? DistanceUnits { get; set; }

        public bool? BorderOpen { get; set; }

        public bool? HighwayOnly { get; set; }

        public bool? FuelRoute { get; set; }

        public bool? UseAvoidsAndFavors { get; set; }

        public ClassOverrides? ClassOverrides { get; set; }

        public bool? TollDiscourage { get; set; }

        public bool? BordersOpen { get; set; }

        public bool? OverrideRestrict { get; set; }

        public HazMatType? HazMatType { get; set; }

        public RouteOptimization? RouteOptimization { get; set; }

        public AlkTruckCfg TruckCfg { get; set; }

        public bool? HubRouting { get; set; }

        public List<int> AFSetIDs { get; set; }

        public int? ElevLimit { get; set; }

        public bool? FerryDiscourage { get; set; }

        public AlkHoSOptions HoSOptions { get; set; }

        public SideOfStreetAdherence? SideOfStreetAdherence { get; set; }

        public int? GovernorSpeedLimit { get; set; }
    }
}
