/*
 * Eleven names numbered 0 to 10 by position, formID first and changeDate last.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentField
    {
        formID,
        sectionID,
        id,
        name,
        nameResourceID,
        type,
        unit,
        sequenceNo,
        variableName,
        condition,
        changeDate
    }
}
