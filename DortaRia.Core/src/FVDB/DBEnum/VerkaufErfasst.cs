/*
 * Two values set explicitly: Manuell is 0 and Messsystem is 1.
 */
namespace DortaRia.Core.FVDB.DBEnum
{
    public enum VerkaufErfasst
    {
        Manuell=0,
        Messsystem = 1
    }
}
