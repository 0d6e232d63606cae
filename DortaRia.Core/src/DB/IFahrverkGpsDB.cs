/*
 * A manager contract that adds timeDB, Session, a PPCCManage GPS manager and the LiveDataSender to
 * the session and device ids.
 */
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.Verkauf;
using DortaRia.Core.TimeTable;
using DortaRia.Mobile.Ppcc.Core.PPCC_Manage;

namespace DortaRia.Core.DB;
public interface IFahrverkGpsDB: IDBManager
{
    TimeDB timeDB { get; }
    SessionDb Session { get; }
    IPPCCManagerGps PPCCManage { get; }
    IDataSender LiveDataSender { get; }
}
