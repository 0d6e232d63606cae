/*
 * One stop of a planned route: address and order ids, sequence number, type text, driving, waiting
 * and stop durations in seconds, and arrival and departure strings.
 */
namespace DortaRia.Common.TripOptimize.OrtecOptimization.Classes
{
    public class OrtecStop
    {
        public string addressId { get; set; }
        public int stopSequence { get; set; }
        public string type { get; set; }
        public int drivingTimeInSec { get; set; }
        public double distance { get; set; }
        public int waitingTimeInSec { get; set; }
        public int durationInSec { get; set; }
        public string arrivalDateTime { get; set; }
        public string departureDateTime { get; set; }
        public string orderId { get; set; }
    }
}
