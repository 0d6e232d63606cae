using System;
using System.Collections.Generic;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;

namespace DortaRia.Core.FVDB
{
    /// <summary>
    /// The work sessions (tSession): one row per session and status, a started row when the day
    /// begins and a closed row when it ends. Session ids never go below tDevice.sessStart.
    /// </summary>
    public class SessionDb : DbBase
    {
        private readonly GPSDB _gpsDb;
        private readonly SafetyResultDb _safetyResultDb;

        public SessionDb(IDBManager dbManager, GPSDB gpsDb, SafetyResultDb safetyResultDb) : base(dbManager)
        {
            _gpsDb = gpsDb;
            _safetyResultDb = safetyResultDb;
        }

        private static bool IsStart(SessionStatus state) =>
            state == SessionStatus.StandardStarted || state == SessionStatus.AutomStarted ||
            state == SessionStatus.SessIsStarted || state == SessionStatus.SessIsBeginFound ||
            state == SessionStatus.SessOnceStarted || state == SessionStatus.SessOnceBeginFound;

        private static bool IsEnd(SessionStatus state) =>
            state == SessionStatus.StandardClosed || state == SessionStatus.AutomClosed ||
            state == SessionStatus.SessIsEnded || state == SessionStatus.endSession;

        /// <summary>First session id the server allows for this device (tDevice.sessStart).</summary>
        public int GetDeviceStartSessId()
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tDevice.sessStart);
                select.WHERE().EQUAL(tDevice.id, DeviceId);
                return select.ExecuteScalar<int>() ?? 0;
            }
        }

        private int GetMaxSessId()
        {
            using (var select = CreateSelect())
            {
                select.SELECT(tSession.id);
                select.ORDERBY(tSession.id, false);
                select.TopSelect = 1;
                return select.ExecuteScalar<int>() ?? 0;
            }
        }

        /// <summary>
        /// State of the newest session: SessIsStarted while it has no closed row, SessIsEnded when it
        /// was closed or there is none.
        /// </summary>
        public SessionStatus getSessionIsStarted()
        {
            int sessId = GetMaxSessId();
            if (sessId == 0)
                return SessionStatus.SessIsEnded;
            using (var select = CreateSelect())
            {
                select.SELECT(tSession.status);
                select.WHERE().EQUAL(tSession.id, sessId);
                var states = select.ExecuteQuerySingleColumn<int>();
                return states.Exists(s => IsEnd((SessionStatus)s)) ? SessionStatus.SessIsEnded : SessionStatus.SessIsStarted;
            }
        }

        /// <summary>
        /// Writes a session row. A start opens a new session after the newest one (and not below
        /// the device's start id); any other state is written for the current session. A safety
        /// check answered with it is stored and linked.
        /// </summary>
        public bool SaveSession(Work.Firma company, SessionStatus state, decimal kmStand, string info,
            List<SafetyCheckValue> safetyCheckValues, bool automatic, DateTime workingDate, out int sessID, byte[] signature)
        {
            sessID = 0;
            try
            {
                SessionStatus status;
                if (IsStart(state))
                {
                    sessID = Math.Max(Math.Max(GetMaxSessId(), SessId), GetDeviceStartSessId() - 1) + 1;
                    status = automatic ? SessionStatus.AutomStarted : SessionStatus.StandardStarted;
                }
                else
                {
                    sessID = SessId > 0 ? SessId : GetMaxSessId();
                    status = IsEnd(state) ? (automatic ? SessionStatus.AutomClosed : SessionStatus.StandardClosed) : state;
                }

                int? safetyResultId = null;
                if (safetyCheckValues != null && safetyCheckValues.Count > 0)
                {
                    // Without a company the answers go with the device's company, whose check items they answer.
                    company ??= FvRegistry.Resolve<FirmenListe>()?.GetFirma(FvRegistry.Resolve<KfzDeviceInfo>()?.FirmenID ?? 0);
                    var saved = _safetyResultDb?.SaveSafetyResult(company, IsStart(state) ? SafetyGroup.Login : SafetyGroup.Logout,
                        0, 0, info, safetyCheckValues, signature, forSession: sessID);
                    safetyResultId = saved?.ResultID;
                }

                using (var delete = new SQLDelete(Connection, DBTables.tSession))
                {
                    delete.Where.EQUAL(tSession.id, sessID).AND().EQUAL(tSession.status, (int)status);
                    delete.Execute();
                }

                using (var insert = CreateInsert(DBTables.tSession))
                {
                    insert.Set(tSession.deviceID, DeviceId);
                    insert.Set(tSession.id, sessID);
                    insert.Set(tSession.status, (byte)status);
                    insert.Set(tSession.workingDate, workingDate);
                    insert.Set(tSession.deviceDate, DateTime.Now);
                    insert.Set(tSession.fahrerID, FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
                    insert.Set(tSession.info, info);
                    if (safetyResultId != null)
                        insert.Set(tSession.safetyresultID, safetyResultId.Value);
                    insert.Set(tSession.SKZ, 0);
                    insert.SetCurrentDate(tSession.changeDate);
                    insert.Run(Utils.ExpectAffectedRows.ExactlyOne);
                }

                // The session change goes into the GPS journal with the mileage given.
                _gpsDb?.Insert(GPSInfoTyp.Session, (int)status, 0, 0, 0, kmStand, sessId: sessID);

                Log.Event("SaveSession", "session", $"{sessID} {status} km {kmStand}");
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e);
                return false;
            }
        }
    }
}
