/*
 * Service action codes declared out of numeric order. Values run 0 to 17, and no member has value
 * 3.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ServiceAction
    {
        normalAction=0,
        notsupportedGebietsdaten=2,
        /// <summary>
        /// LoadBelegbereiche is 1 and LoadDevicedaten is 4, though both are declared after larger
        /// values; only the number counts.
        /// </summary>
        LoadBelegbereiche=1,
        notsupportedFahrerdaten=5,
        notsupportedImages=6,
        LoadDevicedaten=4,
        deleteVerkauf=7,
        deleteTour=8,
        deleteExport=9,
        ExportfileReload=10,
        killDB=11,
        BackupFTP=12,
        compressDB=13,
        notsupportedDeviceStatus=14,
        LoadEmptyBelegBereich = 15,
        LoadDeviceInfos = 16,
        saveKillDB = 17
    }
}
