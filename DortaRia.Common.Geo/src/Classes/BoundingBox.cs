namespace DortaRia.Common.Geo.Classes
{
    /// <summary>
    /// Bounding box (see http://en.wikipedia.org/wiki/Bounding_volume)
    /// </summary>
    public class BoundingBox
    {

        /// <summary>
        /// Minimal point of the box (lowest left coordinate)
        /// </summary>
        public MapPoint MinPoint { get; set; }

        /// <summary>
        /// Maximal point of the box (highest right coordinate)
        /// </summary>
        public MapPoint MaxPoint { get; set; }
    }
}
