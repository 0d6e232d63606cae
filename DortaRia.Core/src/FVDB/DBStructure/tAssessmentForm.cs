/*
 * Three names numbered 0 to 2: id, name, changeDate.
 */
namespace DortaRia.Core.FVDB.DBStructure
{
    public enum tAssessmentForm
    {
        id,
        name,
        changeDate
    }
}
