namespace DortaRia.Core.Work
{
    /// <summary>A position with the status of how it was found (geocoded, measured, …).</summary>
    public class GeoPos
    {
        public GeoPos(float latitude, float longitude, byte geoStatus)
        {
            Latitude = latitude;
            Longitude = longitude;
            GeoStatus = geoStatus;
        }

        public float Latitude { get; }
        public float Longitude { get; }
        public byte GeoStatus { get; }
    }
}
