/*
 * Reading points numbered 1 to 3; 0 names none of them.
 */
namespace DortaRia.Common.DB.Enums;

public enum GPSInfoEventTemperature
{
    EndOfFirstDelivery = 1,
    After4Hours = 2,
    EndOfLastDelivery = 3
}
