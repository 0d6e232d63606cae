/*
 * Bit flags that combine; for example, CarSpeed | RoadName gives 9.
 */
using System;

namespace DortaRia.Common.IxvaVan.SpeedCheck
{
    [Flags]
    public enum MatchRouteAttributes
    {
        None = 0,
        CarSpeed = 1,
        TruckSpeed = 2,
        RoadType = 4,
        RoadName = 8,
        AdminNames = 16
    }
}
