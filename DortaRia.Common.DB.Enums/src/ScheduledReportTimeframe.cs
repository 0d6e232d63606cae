/*
 * Report time frames numbered 1 to 12. They cover calendar periods, rolling periods and periods up
 * to now, with LastQuarter placed last at 12.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ScheduledReportTimeframe
    {
        LastYear = 1,
        LastMonth = 2,
        LastWeek = 3,
        LastDay = 4,
        Last365Days = 5,
        Last30Days = 6,
        Last7Days = 7,
        Last24Hours = 8,
        YearToNow = 9,
        MonthToNow = 10,
        WeekToNow = 11,
        LastQuarter = 12
    }
}
