/*
 * Version kinds with gaps: 0, 3, 5 and 7 are undefined. Special is -1 and Spezial is 99, so they
 * are two different values.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum VersionTyp
    {
        Special = -1,
        Grunddaten = 1,
        Gebietsdaten = 2,
        Images = 4,
        Tourdaten = 6,
        Service = 8,
        LiveUpdate = 9,
        ShortMessage = 10,
        Devicedaten = 11,
        Fahrer = 12,
        FreeDevices = 13,
        ExportVersions = 14,
        DriverMessage = 15,
        Spezial = 99
    }
}
