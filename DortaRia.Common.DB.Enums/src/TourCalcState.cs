/*
 * Stored as int; implicitly Open is 0, OpenAllValidated 1 and Closed 2.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum TourCalcState : int
    {
        Open,
        OpenAllValidated,
        Closed
    }
}
