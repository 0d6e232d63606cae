/*
 * Four names numbered 0 to 3 in declaration order.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentSchedule
    {
        id,
        recurrence,
        formID,
        skipsAssessmentScheduleID,
    }
}
