/*
 * Fifteen names numbered 0 to 14 by position, from deviceID to changeDate; moving one changes the
 * value of every name after it.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAllocatedStock
    {
        deviceID,
        id,
        sourceTourID,
        sourceLoadingID,
        sourceLoadingPartPos,
        targetTourID,
        targetOrderID,
        targetOrderPos,
        targetOrderRef,
        productID,
        quantity,
        kfzID,
        compartmentID,
        skz,
        changeDate
    }
}
