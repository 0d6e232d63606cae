/*
 * Supplies two decimal km readings: a calculated one and the active one.
 */
namespace DortaRia.Core.External.Events
{
    public interface IGpsInfo
    {
        decimal GetCalcKmStand();
        decimal GetActiveKmStand();

    }
}
