using System;

namespace DortaRia.Mobile.Ppcc.Core.GPSDevice
{
    /// <summary>
    /// Correction of the GPS distance against the vehicle's mileage, kept by GpsDistanceFileHelper.
    /// </summary>
    [Serializable]
    public class GpsDistanceFactor
    {
    }
}
