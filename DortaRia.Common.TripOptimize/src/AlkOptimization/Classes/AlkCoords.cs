/*
 * Latitude and longitude kept as strings, sent and read unchanged.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public class AlkCoords
    {
        public string Lat { get; set; }

        public string Lon { get; set; }
    }
}
