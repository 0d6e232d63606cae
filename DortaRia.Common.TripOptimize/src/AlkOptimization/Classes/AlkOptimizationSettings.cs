/*
 * Tuning settings for one optimization call, carried in AlkRequest.Settings. Nullable fields that
 * are left unset are dropped from the JSON by NullValueHandling.Ignore, so only the chosen limits
 * and switches are sent.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkOptimizationSettings
    {
        /// <summary>
        /// Under the shown serializer settings, Method and TimeFormat are written as their numeric
        /// enum values, so Method.ETA goes out as 2.
        /// </summary>
        public Method? Method { get; set; }
        public TimeFormat? TimeFormat { get; set; }
        public int? MaxClusterCount { get; set; }
        public int? MinClusterCount { get; set; }
        public int? MaxAirTravelTimeForCluster { get; set; }
        public int? MinAirTravelTimeForCluster { get; set; }
        public double? MaxAirTravelDistanceForCluster { get; set; }
        public double? MaxAirTravelDistanceFromDepot { get; set; }
        public int? MaxGridsForMatrixCalculation { get; set; }
        public double? GeocodingDistanceThreshold { get; set; }
        /// <summary>
        /// This property is not nullable, so it is always serialized. If it is never set, it is
        /// written as 0, which lies below the first member, Exact = 1.
        /// </summary>
        public GeocodingConfidenceThreshold GeocodingConfidenceThreshold { get; set; }
        public int? MaxWaitTime { get; set; }
        public int? MaxBreakWaitTime { get; set; }
        public int? MaxServiceTimeToClusterStops { get; set; }
        public int? MaxServiceTimeToClusterLevel0Stops { get; set; }
        public int? MaxServiceTimeToClusterLevel1Stops { get; set; }
        public int? MaxTravelTimeToBreakCluster { get; set; }
        public int? AvgTravelTimeToBreakCluster { get; set; }
        public int? AvgTravelTimeRatioToBreakCluster { get; set; }
        public int? MaxTimeBeforeLateInBlockTime { get; set; }
        public int? UTurnCost { get; set; }
        public bool? PrioritizePremiumStops { get; set; }
        public bool? GeocodingUseLocationPlusAddress { get; set; }
        public bool? AllowGeocodeMultiMatch { get; set; }
        public bool? RemoveStopIfTimeWindowBeforeStartTime { get; set; }
        public bool? ClusterWithUniqueIDOnly { get; set; }
    }
}
