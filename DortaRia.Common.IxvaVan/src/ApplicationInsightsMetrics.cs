/*
 * Names for request, response and response position, distance and duration metrics, usable as keys
 * in the metrics dictionary taken by ClientBase.TrackEvent.
 */
namespace DortaRia.Common.IxvaVan
{
    public class ApplicationInsightsMetrics
    {
        /// <summary>
        /// These fields are static but not readonly, so any assignment changes the name every later
        /// reader gets.
        /// </summary>
        public static string RequestCount = "RequestCount";
        public static string ResponseCount = "ResponseCount";

        public static string ResponseLatitude = "ResponseLatitude";
        public static string ResponseLongitude = "ResponseLongitude";
        public static string ResponseDistance = "ResponseDistance";
        public static string ResponseDuration = "ResponseDuration";
    }
}
