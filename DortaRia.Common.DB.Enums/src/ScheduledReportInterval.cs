/*
 * Report intervals start at one and do not sort by length: Quarterly is 8, and EveryWorkDay
 * follows Hourly.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ScheduledReportInterval
    {
        Yearly = 1,
        Monthly = 2,
        Weekly = 3,
        Daily = 4,
        Hourly = 5,
        EveryWorkDay = 6,
        EveryWorkHour = 7,
        Quarterly = 8
    }
}
