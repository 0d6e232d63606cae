/*
 * Seven names numbered 0 to 6 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentFieldOption
    {
        formID,
        sectionID,
        fieldID,
        id,
        name,
        nameResourceID,
        changeDate,
    }
}
