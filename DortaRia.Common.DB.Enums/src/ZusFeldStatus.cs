/*
 * Byte-sized states of a field value. DB, DbModified, Neu and DbTemp reuse values 1 to 4, and
 * DBNotExist adds 5.
 */
namespace DortaRia.Common.DB.Enums
{
    public enum ZusFeldStatus : byte
    {
        /// <summary>
        /// unknown is zero, so it is the default.
        /// </summary>
        unknown = 0,
        WertHostsystem = 1,
        WertGeraetgeaendert = 2,
        WertGeraetErstellt = 3,
        WertGeraetAngelegtGeaendert = 4,
        // Names the code also uses for these values.
        DB = WertHostsystem,
        DbModified = WertGeraetgeaendert,
        Neu = WertGeraetErstellt,
        DbTemp = WertGeraetAngelegtGeaendert,
        DBNotExist = 5,
    }
}
