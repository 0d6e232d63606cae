/*
 * Byte print kinds numbered 1 to 3; zero has no name.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum PrintDruckTyp : byte
    {
        Normal = 1,
        Storno = 2,
        Wiederholung = 3
    }
}
