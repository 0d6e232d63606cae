/*
 * Three font kinds with implicit values 0, 1 and 2.
 */
namespace DortaRia.Core.Print.Printer
{
    public enum ECognitiveBLASTERFont
    {
        cfSTRING,
        cfTEXT,
        cfULTRAFONT
    }
}
