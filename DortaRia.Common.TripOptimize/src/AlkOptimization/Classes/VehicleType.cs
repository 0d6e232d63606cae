/*
 * Vehicle type, sent as 0 for Truck, 1 for LightTruck or 2 for Auto.
 */
namespace DortaRia.Common.TripOptimize.AlkOptimization.Classes
{
    public enum VehicleType
    {
        Truck,
        LightTruck,
        Auto
    }
}
