/*
 * Byte-backed; members take 0 to 3 implicitly in declaration order, so reordering them changes
 * their values.
 */
namespace DortaRia.Common.DB.Enums;

public enum KfzBuildType : byte
{
    Rigid = 0,
    PrimeMover,
    Trailer,
    Dolly
}
