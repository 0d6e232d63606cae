/*
 * Byte print progress values 1 to 4; zero is left unnamed.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum PrintPrinted : byte
    {
        start = 1,
        printed = 2,
        printerror = 3,
        printStartErr = 4
    }
}
