/*
 * Four values numbered 0 to 3; alleTabellen is zero and so the default.
 */
namespace DortaRia.Core.DB.Update
{
    public enum DeviceUpdate
    {
        alleTabellen,
        alleBelegBereiche,
        fehlendeBelegbereiche,
        alleDatenOhneIndexer
    }
}
