/*
 * Reads and writes the current session's time log. LoadZeitEvents reads the activity definitions,
 * which supply the default activity of a kind and the names shown for entries. Insert numbers each
 * new entry as the session's highest id plus one and stamps device, session, driver and change
 * date; the Set methods map their arguments onto its kind and ext id slots. Updates and deletes
 * match on session and id, deletes also on kind, and every write notifies LiveDataSender.
 * GetAllTimeEntries returns the live entries with names and total duration, and
 * FillGapsInTimeLogList adds StgSuspend entries between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRia.Common.DB.Enums;
using DortaRia.Common.MobileLogging;
using DortaRia.Core.DB;
using DortaRia.Core.Dialogs;
using DortaRia.Core.FVDB;
using DortaRia.Core.FVDB.DBStructure;
using DortaRia.Core.FVDB.Helper;
using DortaRia.Core.FVDB.SQL;
using DortaRia.Core.FVDB.SVZ;
using DortaRia.Core.Work;

namespace DortaRia.Core.TimeTable
{
    /// <summary>
    /// The driver's time log (tZeiterfassung): entries of a kind (work, loading, pause …) with
    /// an activity of tZeiterfassungDef, from/to times and an info; entries are numbered per
    /// session and deleted ones stay with the deleted flag.
    /// </summary>
    public partial class TimeDB
    {
        /// <summary>An activity that can be logged (tZeiterfassungDef).</summary>
        public class DefaultEntry
        {
            public ZeiterfassungTyp Typ { get; set; }
            public int ZeitId { get; set; }
            public int Nr { get; set; }
            public string Name { get; set; }

            public override string ToString() => Name;
        }

        private readonly IFahrverkGpsDB _db;

        public TimeDB(IFahrverkGpsDB db)
        {
            _db = db;
        }

        /// <summary>
        /// Resolved from the registry on each access. It may be null, and the Ask properties then
        /// answer false.
        /// </summary>
        private SVZ Svz => FvRegistry.Resolve<SVZ>();

        /// <summary>The loading time is asked when it is logged.</summary>
        public bool AskBeladung => Svz?.GetBool(SvzValues.zeitBeladung) ?? false;

        /// <summary>The customer follow-up time is asked when it is logged.</summary>
        public bool AskKundenNachbetreuung => Svz?.GetBool(SvzValues.zeitKundenbetr) ?? false;

        /// <summary>
        /// Each call builds a new select on the database connection, which callers dispose with
        /// using.
        /// </summary>
        private SQLSelect Select() => DBManageTable.SQLCommandBuilderHelper.GetSelect(_db.GetDBConnection());

        /// <summary>The activities of these kinds (or only the one with this id), by number.</summary>
        public List<DefaultEntry> LoadZeitEvents(ZeiterfassungTyp[] types, int? zeitId = null)
        {
            var result = new List<DefaultEntry>();
            using (var select = Select())
            {
                select.SELECT(tZeiterfassungDef.typ, tZeiterfassungDef.id, tZeiterfassungDef.nr, tZeiterfassungDef.name);
                // Duplicate kinds are dropped from the IN list.
                var where = select.WHERE().IN(tZeiterfassungDef.typ, types.Select(t => (int)t).Distinct().ToList());
                // A zeitId that is null, 0 or negative loads every activity of the given kinds.
                if (zeitId != null && zeitId > 0)
                    where.AND().EQUAL(tZeiterfassungDef.id, zeitId.Value);
                // Sorted ascending by kind and then by number, so the first activity of a kind has
                // its lowest number; GetDefaultZeitID relies on that order.
                select.ORDERBY(new Enum[] { tZeiterfassungDef.typ, tZeiterfassungDef.nr }, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        result.Add(new DefaultEntry
                        {
                            Typ = (ZeiterfassungTyp)reader.GetInt32(tZeiterfassungDef.typ, 0),
                            ZeitId = reader.GetInt32(tZeiterfassungDef.id, 0),
                            Nr = reader.GetInt32(tZeiterfassungDef.nr, 0),
                            Name = reader.GetString(tZeiterfassungDef.name, ""),
                        });
                    }
                }
            }

            return result;
        }

        /// <summary>The first activity of the kind, 0 without one.</summary>
        public int GetDefaultZeitID(ZeiterfassungTyp typ) => LoadZeitEvents(new[] { typ }).FirstOrDefault()?.ZeitId ?? 0;

        /// <summary>End (or start) and kind of the newest entry of the session; false without one.</summary>
        public bool GetLastEventData(out DateTime lastTime, out ZeiterfassungTyp typ)
        {
            lastTime = DateTime.MinValue;
            typ = ZeiterfassungTyp.Unknown;
            using (var select = Select())
            {
                select.SELECT(tZeiterfassung.beginn, tZeiterfassung.ende, tZeiterfassung.typ);
                select.WHERE().EQUAL(tZeiterfassung.sessID, _db.GetSessID()).AND().EQUAL(tZeiterfassung.deleted, 0);
                // Sorting by begin descending with TopSelect 1 reads the entry that started last,
                // which is not necessarily the one that ended last.
                select.ORDERBY(tZeiterfassung.beginn, false);
                select.TopSelect = 1;
                using (var reader = select.Do())
                {
                    if (!reader.Read())
                        return false;
                    var begin = reader.GetDateTime(tZeiterfassung.beginn, DateTime.MinValue);
                    // An open entry without an end reports its begin as the latest known time.
                    lastTime = reader.IsDBNull(tZeiterfassung.ende) ? begin : reader.GetDateTime(tZeiterfassung.ende, begin);
                    typ = (ZeiterfassungTyp)reader.GetInt32(tZeiterfassung.typ, 0);
                    return true;
                }
            }
        }

        /// <summary>Stores an entry and returns its id.</summary>
        public int Insert(ZeiterfassungTyp typ, int zeitId, DateTime from, DateTime? to, string info, int gpsInfoId = 0,
            int extId1 = 0, int extId2 = 0, int extId3 = 0, int extId4 = 0)
        {
            var conn = _db.GetDBConnection();
            int sessId = _db.GetSessID();
            int id;
            using (var cmd = conn.CreateCommand())
            {
                // Ids count per session. With ids 1, 2 and 5 in the session, the new entry gets 6;
                // an empty session starts at 1 through IFNULL.
                cmd.CommandText = $"SELECT IFNULL(MAX({tZeiterfassung.id}), 0) + 1 FROM {DBTables.tZeiterfassung} WHERE {tZeiterfassung.sessID} = @sess";
                cmd.Parameters.Add(DbParameterFactory.Create("@sess", sessId));
                id = Convert.ToInt32(cmd.ExecuteScalar());
            }

            using (var insert = new SqlInsert(conn, DBTables.tZeiterfassung))
            {
                insert.Set(tZeiterfassung.deviceID, _db.GetDeviceID());
                insert.Set(tZeiterfassung.sessID, sessId);
                insert.Set(tZeiterfassung.id, id);
                insert.Set(tZeiterfassung.typ, (int)typ);
                insert.Set(tZeiterfassung.zeitID, zeitId);
                insert.Set(tZeiterfassung.beginn, from);
                // Without a to time, the end column is left out of the insert and the entry stays
                // open; the readers below then use its begin in place of the end.
                if (to != null)
                    insert.Set(tZeiterfassung.ende, to.Value);
                insert.Set(tZeiterfassung.gpsInfoID, gpsInfoId);
                insert.Set(tZeiterfassung.info, info);
                // Without a resolved ActiveDataInfo, the driver id is stored as 0.
                insert.Set(tZeiterfassung.fahrerID, FvRegistry.Resolve<ActiveDataInfo>()?.FahrerID ?? 0);
                insert.Set(tZeiterfassung.extID1, extId1);
                insert.Set(tZeiterfassung.extID2, extId2);
                insert.Set(tZeiterfassung.extID3, extId3);
                insert.Set(tZeiterfassung.extID4, extId4);
                // New entries start as not deleted and with skz 0; updates and deletes also set
                // skz back to 0.
                insert.Set(tZeiterfassung.deleted, false);
                insert.Set(tZeiterfassung.skz, 0);
                insert.SetCurrentDate(tZeiterfassung.changeDate);
                insert.Run();
            }

            // The change notification runs only after the row is written, and it is skipped
            // without a LiveDataSender.
            _db.LiveDataSender?.DataHasChanged();
            return id;
        }

        /// <summary>Logs the loading time at a load location for the tour's loading.</summary>
        public int SetBeladung(int zeitId, int loadLocId, int tourId, int beladeId, DateTime from, DateTime to, string info, int gpsInfoId) =>
            Insert(ZeiterfassungTyp.Beladung, zeitId, from, to, info, gpsInfoId, loadLocId, tourId, beladeId);

        /// <summary>Logs time spent at the customer of the order.</summary>
        public int SetCustomerTimeLog(ZeiterfassungTyp typ, int zeitId, int tourId, int orderId, DateTime from, DateTime to) =>
            Insert(typ, zeitId, from, to, null, 0, tourId, orderId);

        /// <summary>
        /// Returns 0 without storing anything when entry is null. The entry's own activity wins
        /// over zeitId when it is not 0. The customer's ID and POS go into ext ids 1 and 2, each 0
        /// without a customer.
        /// </summary>
        public int SetKundennachbetreuung(int zeitId, Customer customer, TimeEntry entry, int gpsInfoId) =>
            entry == null ? 0 : Insert(ZeiterfassungTyp.KundenZeit, entry.TimeDefId != 0 ? entry.TimeDefId : zeitId, entry.From, entry.To,
                entry.Info4, gpsInfoId, customer?.ID ?? 0, customer?.POS ?? 0);

        /// <summary>
        /// The start GPS info is stored as the entry's gpsInfoId and the end GPS info as ext id 1.
        /// </summary>
        public int SetPause(TimeEntry entry, int gpsInfoStart, int gpsInfoEnde) =>
            Insert(ZeiterfassungTyp.Pause, entry.TimeDefId, entry.From, entry.To, entry.Info4, gpsInfoStart, gpsInfoEnde);

        /// <summary>
        /// Writes the new id back into the entry and also returns it, so a later UpdateTimeLogEntry
        /// or DeleteTimeLogEntry can address the entry.
        /// </summary>
        public int SetEvent(TimeEntry entry) => entry.Id = Insert(entry.TimeType, entry.TimeDefId, entry.From, entry.To, entry.Info4);

        public int SetEigenbetankung(TimeEntry entry) =>
            entry.Id = Insert(ZeiterfassungTyp.Tanken, entry.TimeDefId, entry.From, entry.To, entry.Info4);

        /// <summary>Changes times, activity and info of a stored entry.</summary>
        public bool UpdateTimeLogEntry(TimeEntry entry)
        {
            using (var update = new SqlUpdate(_db.GetDBConnection(), DBTables.tZeiterfassung))
            {
                update.Set(tZeiterfassung.zeitID, entry.TimeDefId);
                update.Set(tZeiterfassung.beginn, entry.From);
                update.Set(tZeiterfassung.ende, entry.To);
                update.Set(tZeiterfassung.info, entry.Info4);
                update.Set(tZeiterfassung.skz, 0);
                update.SetCurrentDate(tZeiterfassung.changeDate);
                update.SetCondition(tZeiterfassung.sessID, _db.GetSessID());
                update.SetCondition(tZeiterfassung.id, entry.Id);
                // True only when exactly one row of this session with the entry's id changed; the
                // notification is sent either way.
                bool done = update.Execute() == 1;
                _db.LiveDataSender?.DataHasChanged();
                return done;
            }
        }

        /// <summary>Marks the entry deleted; it stays for the export.</summary>
        public bool DeleteTimeLogEntry(int id, ZeiterfassungTyp typ)
        {
            // The row stays with deleted set, and every read in this class filters on deleted
            // being 0.
            using (var update = new SqlUpdate(_db.GetDBConnection(), DBTables.tZeiterfassung))
            {
                update.Set(tZeiterfassung.deleted, true);
                update.Set(tZeiterfassung.skz, 0);
                update.SetCurrentDate(tZeiterfassung.changeDate);
                update.SetCondition(tZeiterfassung.sessID, _db.GetSessID());
                update.SetCondition(tZeiterfassung.id, id);
                // The kind is part of the match, so a wrong typ leaves the entry unchanged and
                // returns false.
                update.SetCondition(tZeiterfassung.typ, (int)typ);
                bool done = update.Execute() == 1;
                _db.LiveDataSender?.DataHasChanged();
                return done;
            }
        }

        /// <summary>The session's entries in time order, and the total logged time.</summary>
        public (List<TimeEntry> allEntries, TimeSpan sumTime) GetAllTimeEntries()
        {
            var entries = new List<TimeEntry>();
            var names = new Dictionary<(int, int), string>();
            using (var select = Select())
            {
                select.SELECT(tZeiterfassung.id, tZeiterfassung.typ, tZeiterfassung.zeitID, tZeiterfassung.beginn, tZeiterfassung.ende, tZeiterfassung.info);
                select.WHERE().EQUAL(tZeiterfassung.sessID, _db.GetSessID()).AND().EQUAL(tZeiterfassung.deleted, 0);
                select.ORDERBY(tZeiterfassung.beginn, true);
                using (var reader = select.Do())
                {
                    while (reader.Read())
                    {
                        // The begin is read first because an entry without an end takes it as its
                        // To, so an open entry adds zero to the total below.
                        var from = reader.GetDateTime(tZeiterfassung.beginn, DateTime.MinValue);
                        entries.Add(new TimeEntry
                        {
                            Id = reader.GetInt32(tZeiterfassung.id, 0),
                            TimeType = (ZeiterfassungTyp)reader.GetInt32(tZeiterfassung.typ, 0),
                            TimeDefId = reader.GetInt32(tZeiterfassung.zeitID, 0),
                            From = from,
                            To = reader.GetDateTime(tZeiterfassung.ende, from),
                            Info4 = reader.GetString(tZeiterfassung.info, null),
                        });
                    }
                }
            }

            // Activities are loaded once for all kinds present. An entry whose activity is not
            // found is named after its kind's enum name.
            foreach (var activity in LoadZeitEvents(entries.Select(e => e.TimeType).Distinct().ToArray()))
                names[((int)activity.Typ, activity.ZeitId)] = activity.Name;
            foreach (var entry in entries)
                entry.Name = names.TryGetValue(((int)entry.TimeType, entry.TimeDefId), out var name) ? name : entry.TimeType.ToString();
            // The total sums each entry's own duration, so gaps are not counted and overlaps count
            // twice. For example, 8:00 to 9:30 and 10:00 to 10:15 give 1 h 45 min.
            return (entries, TimeSpan.FromTicks(entries.Sum(e => (e.To - e.From).Ticks)));
        }

        /// <summary>Puts an unlogged-time entry (StgSuspend) into each gap between two entries of the list.</summary>
        public void FillGapsInTimeLogList(List<TimeEntry> entries)
        {
            // Existing StgSuspend entries are removed first, so repeated calls rebuild the gaps
            // instead of adding duplicates.
            entries.RemoveAll(e => e.TimeType == ZeiterfassungTyp.StgSuspend);
            // Walking backwards means an insert at i shifts only entries already handled. The list
            // must be sorted by From, as GetAllTimeEntries returns it; touching or overlapping
            // entries get no gap entry.
            for (int i = entries.Count - 1; i > 0; i--)
            {
                // For example, 8:00 to 9:00 followed by 9:30 to 10:00 gets a StgSuspend entry from
                // 9:00 to 9:30 inserted between them.
                if (entries[i].From > entries[i - 1].To)
                {
                    entries.Insert(i, new TimeEntry
                    {
                        TimeType = ZeiterfassungTyp.StgSuspend,
                        From = entries[i - 1].To,
                        To = entries[i].From,
                    });
                }
            }
        }
    }
}
