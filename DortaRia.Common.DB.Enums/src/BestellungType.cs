/*
 * Byte-backed; Osr takes 1 implicitly, following Normal at 0.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum BestellungType : byte
    {
        Normal = 0,
        Osr,
    }
}
