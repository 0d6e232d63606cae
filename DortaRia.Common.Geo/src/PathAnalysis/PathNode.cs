/*
 * Holds a path vertex's latitude and longitude plus OriginalIndex, its source position; the
 * analyser splits segments at gaps in that index.
 */
namespace DortaRia.Common.Geo.PathAnalysis
{
    public class PathNode
    {
        public int OriginalIndex;
        public double Latitude;
        public double Longitude;

        public double DistanceAlongPath;

        public PathNode(int index, double latitude, double longitude)
        {
            OriginalIndex = index;
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
