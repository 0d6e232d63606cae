/*
 * A GPS fix record with decimal coordinates plus speed, altitude, quality, satellite count,
 * bearing and mileage. ToString shows the quality and GPSDateTime, formatted with the current
 * culture's short date and long time patterns.
 */
using System;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public class GPS
    {
        public DateTime QueryDateTime;
        public DateTime GPSDateTime;
        public decimal Latitude;
        public decimal Longitude;
        public ushort Speed;
        public short Altitude;
        public GPSQuality Quality;
        public byte SatelliteCount;
        public short Bearing;
        public uint KilometerMileage;

        public GPS()
        {
        }


        public override string ToString()
        {
            return "GPS Pos: " + Quality + " " + GPSDateTime.ToShortDateString() + " " + GPSDateTime.ToLongTimeString();
        }
    }
}
