/*
 * Receipt kinds stored as int: 1 to 3, then Quittung at 9.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum VerkaufBelegart : int
    {
        Barverkauf = 1,
        Lieferschein = 2,
        Rechnung = 3,
        Quittung = 9
    }
}
