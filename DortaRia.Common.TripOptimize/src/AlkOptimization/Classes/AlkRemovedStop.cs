/*
 * An entry of AlkResponse.RemovedStops: a location, its original position and an error message.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkRemovedStop
    {
        public AlkLocation Location { get; set; }

        public int OriginalPosition { get; set; }

        public string Error { get; set; }
    }
}
