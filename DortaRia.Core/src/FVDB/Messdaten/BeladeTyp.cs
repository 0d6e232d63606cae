/*
 * Declares a two-member enum: useTo is 0 and useFrom is 1.
 */
namespace DortaRia.Core.FVDB.Messdaten
{
    public enum BeladeTyp
    {
        useTo = 0,
        useFrom = 1
    }
}
