/*
 * A GPS fix that stores latitude and longitude as integers in millionths of a degree. Double
 * accessors scale these by CoordFactor, and the class adds a plausibility check and a compact text
 * form.
 */
using System;
using DortaRia.Common.Geo;

namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    [Serializable]
    public class Gps2
    {
        private const double CoordFactor = 1.0*1000*1000; // = 1,000,000
        public DateTime QueryDateTime;
        public DateTime GpsDateTime;
        public int LatitudeAsInt;
        public int LongitudeAsInt;
        public ushort Speed;
        public short Altitude;
        public GpsQuality Quality;
        public byte SatelliteCount;
        public short Bearing;
        // Even as a byte (0-255) the Bearing every 1/4 degree would be accurate. When is a compass (magnet) more accurate?
        public uint KilometerMileage;

       
        public Gps2()
        {
        }

        public double GetLatitudeAsDouble()
        {
            return LatitudeAsInt/CoordFactor;
        }
        public void SetLatitudeAsDouble(double value)
        {
            // Adds 0.5 and then truncates toward zero. For 48.1234567 that is 48123456.7 + 0.5,
            // which gives 48123457; for -48.1234567 it is -48123456.2, which gives -48123456.
            // Values up to about ±2147 degrees fit in an int.
            LatitudeAsInt = (int)(value * CoordFactor + 0.5);
        }

        public double GetLongitudeAsDouble()
        {
            return LongitudeAsInt/CoordFactor;
        }
        public void SetLongitudeAsDouble(double value)
        {
            LongitudeAsInt = (int)(value * CoordFactor + 0.5);
        }

        /// <summary>
        /// Rejects an exact 0/0 position, an Invalid quality, and a GpsDateTime that is not
        /// strictly within one month either side of the current UTC time.
        /// </summary>
        public bool IsValid()
        {
            DateTime timeNow = DateTime.UtcNow;

            if (LatitudeAsInt == 0 && LongitudeAsInt == 0) return false;
            if (Quality == GpsQuality.Invalid) return false;

            if (timeNow.AddMonths(-1) >= GpsDateTime || GpsDateTime >= timeNow.AddMonths(1)) return false;

            return true;
        }


        public override string ToString()
        {
            // Date and time parts are joined without zero padding, so a fix at 9:05:07 prints as
            // 9:5:7.
            return "GPS Pos: " + Quality.ToStringLiteral() + " (Sat:" + SatelliteCount + ") " 
                + GpsDateTime.Year + "." + GpsDateTime.Month + "." + GpsDateTime.Day + " "
                + GpsDateTime.Hour + ":" + GpsDateTime.Minute + ":" + GpsDateTime.Second;
        }
    }
}
