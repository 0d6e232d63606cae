/*
 * Location kinds numbered 1 to 3; a stored 0 matches no member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ArtikelItemLocType
    {
        Customer = 1,
        Loadlocation = 2,
        Vehicle = 3
    }
}
