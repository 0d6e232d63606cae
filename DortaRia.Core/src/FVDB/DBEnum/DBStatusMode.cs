/*
 * Two modes: Shadow is the zero default and Release is one.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum DBStatusMode
    {
        Shadow,
        Release
    }
}
