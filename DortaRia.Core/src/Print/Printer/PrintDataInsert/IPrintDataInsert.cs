/*
 * Internal unit of print data that yields its raw bytes.
 */
namespace DortaRia.Core.Print.Printer.PrintDataInsert
{
    internal interface IPrintDataInsert
    {
        byte[] GetBytes();
    }
}
