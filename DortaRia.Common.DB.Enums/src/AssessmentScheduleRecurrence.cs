/*
 * Values are 10 and 100, not consecutive; 0 matches neither member.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum AssessmentScheduleRecurrence
    {
        Weekly = 10,
        Monthly = 100
    }
}
