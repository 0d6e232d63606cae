/*
 * Kinds numbered 1 to 3; 0 names none of them.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum InventurTyp
    {
        KFZ = 1,
        Loadloc = 2,
        Kunde = 3
    }
}
