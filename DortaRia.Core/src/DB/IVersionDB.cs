/*
 * Version database contract: checks whether the GPS db is available, reads a decimal GPS km value,
 * and records a loaded version by type, number, source version and km. It also exposes the PPCC
 * versions manager.
 */
using DortaRia.Core.FVDB;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

namespace DortaRia.Core.DB;

public  interface IVersionDB: IDBManager
{
    VersionDb Version { get; }
    bool IsGpsDbAvailable();
    decimal GetGpsKmStand();
    int VersionLoaded(int typ, int versionsnr, int fromVersion, decimal calcKmStand);
    IPPCCManagerVersions PPCCManage { get; }
}
