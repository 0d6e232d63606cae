/*
 * Ten names numbered 0 to 9 by position, deviceID to skz.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentResult
    {
        deviceID,
        sessID,
        id,
        type,
        extID1,
        extID2,
        formID,
        deviceDate,
        changeDate,
        skz
    }
}
