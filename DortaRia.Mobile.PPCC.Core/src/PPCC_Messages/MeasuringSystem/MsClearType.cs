/*
 * What to clear on a measuring system; Undefined is 0 and is the default.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages.MeasuringSystem
{
    public enum MsClearType
    {
        Undefined,
        DeleteLastOrder,
        DeleteAllOrders,
        AllDataContainers
    }
}
