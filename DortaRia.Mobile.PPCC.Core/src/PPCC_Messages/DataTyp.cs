/*
 * Data kinds with explicit values that have gaps. No member has 0, so the default has no name.
 * There are no members at 3, 5 or 7, and Spezial stands apart at 99.
 */
namespace DortaRia.Mobile.Ppcc.Core.PPCC_Messages
{
    public enum DataTyp
    {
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
        Spezial = 99
    }
}
