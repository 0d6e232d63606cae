/*
 * Automatic is 0 and Manuell 1 implicitly; EasyPlanning is set to 10.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TourMode
    {
        Automatic,
        Manuell,
        EasyPlanning = 10
    }
}
