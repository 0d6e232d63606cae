/*
 * Byte-sized log categories from Undefined at zero to ExportTask at 18, numbered without gaps.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum VisuLogType : byte
    {
        Undefined = 0,
        Usermanagement = 1,
        DeviceManagement = 2,
        Unlock = 3,
        FahrerManagement = 4,
        Permission = 5,
        MailVerwaltung = 6,
        AuthorisationVerwaltung = 7,
        Statistics = 8,
        VisuNews = 9,
        ShortMessages = 10,
        Remoting = 11,
        DeviceInfo = 12,
        SafetyCheck = 13,
        TripState = 14,
        SvzValueChange = 15,
        /// <summary>
        /// A new category after ExportTask would take 19 or higher, and the byte type caps values
        /// at 255.
        /// </summary>
        EasyPlanningOrder = 16,
        EasyPlanningTrip = 17, 
        ExportTask = 18,
    }
}
