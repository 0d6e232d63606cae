/*
 * Seven names numbered 0 to 6, with condition last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentSection
    {
        formID,
        id,
        name,
        nameResourceID,
        sequenceNo,
        changeDate,
        condition
    }
}
