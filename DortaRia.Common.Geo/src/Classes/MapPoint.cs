namespace DortaRia.Common.Geo.Classes
{
    /// <summary>
    /// A geographic coordinate in degrees.
    /// </summary>
    public class MapPoint
    {
        /// <summary>
        /// The X coordinate of the MapPoint
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// The Y coordinate of the MapPoint
        /// </summary>
        public double Latitude { get; set; }

        public MapPoint() { }
        /// <summary>
        /// Argument order is latitude first, the reverse of the X/Y order of the properties.
        /// </summary>
        public MapPoint(double latitude, double longitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

    }
}
