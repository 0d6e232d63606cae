/*
 * Start and end of a time window, passed through as strings.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkTimeWindow
    {
        public string StartTime { get; set; }

        public string EndTime { get; set; }
    }
}
