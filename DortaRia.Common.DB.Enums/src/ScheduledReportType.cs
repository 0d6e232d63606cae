/*
 * Report output formats numbered from zero; Pdf is the default.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ScheduledReportType
    {
        Pdf = 0,
        Powerpoint = 1,
        Excel = 2,
        ExcelXml = 3,
        Csv = 4
    }
}
